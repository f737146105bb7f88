/*
 * Exposes a set of COM-visible worksheet functions that Excel formulas call to open OLAP database
 * connections, browse their metadata (cubes, dimensions, members, subsets, alias and property
 * groups) and read or write fact values. Most functions mark the calling cell volatile, build a
 * chain of nested accessor objects that check the database key and resolve names or 1-based
 * positions, and return either the result or a message starting with strErrorPrefix. Cell-bound
 * functions (OLAPRead, OLAPReadWrite, OLAPWrite, OLAPTable, OLAPPivot) hand their arguments to a
 * per-worksheet SheetCache held in a static table. The Excel event handlers in the lower part feed
 * calculate, change, selection and double-click events into those same caches, and DoResults
 * applies each cache's pending work during calculation. All shared state is static and goes
 * through the single m_Excel application object, which nearly every function uses, so it has to be
 * assigned before any formula is evaluated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;
using Microsoft.Office.Core;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;
using RD = selroTo.ReportingObjects;
using SO = selroTo.Excel.garroRen;
using selroTo.Api;
using System.Threading;
using selroTo.Windows.Forms;

namespace selroTo.Excel
{
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// COM entry class for the add-in. ClassInterfaceType.None stops .NET from generating a class
    /// interface, so COM clients reach the methods only through IOLAPFunctions. The fixed GUID is
    /// the CLSID that RegisterFunction and UnregisterFunction build their registry path from.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), GuidAttribute("6137F3AC-CD33-4BEF-BE7C-A240D442960E")]
    public class API : IOLAPFunctions
    {
        #region Static Variables

        /// <summary>
        /// Every error string this class returns begins with this prefix, through FormatException,
        /// for example "#OLAPERROR: Cube not specified". DatabaseAccessor treats any key that
        /// contains it as "not connected", so a formula chained to a failed OLAPOpen cell reports
        /// ConnectError instead of searching for a database named after the error text.
        /// </summary>
        public static string strErrorPrefix = "#OLAPERROR";

        /// <summary>
        /// One SheetCache per worksheet, keyed by the Worksheet object and created on first use by
        /// GetSheetCache. Nothing in this class removes entries, so a cache lives as long as the
        /// add-in.
        /// </summary>
        private static Hashtable m_htSheetCaches = new Hashtable();
        /// <summary>
        /// Nesting counter behind bCalculating; it is only changed through that property, which
        /// adds or subtracts one.
        /// </summary>
        private static int m_iCalculating = 0;
        /// <summary>
        /// True while Application_SheetChange is passing edited cells to OnEnter;
        /// Application_SheetCalculate returns at once while it is set, so calculations raised by
        /// that input handling do not run DoResults.
        /// </summary>
        private static bool m_bInSheetChange = false;
        /// <summary>
        /// Set when Application_SheetCalculate skips a calculation because one of the watched keys
        /// was held down, so that the next such calculation is allowed through;
        /// Application_SheetChange clears it after handling input.
        /// </summary>
        private static bool m_bForceFinalCalc = false;

        /// <summary>
        /// Maps the external address of each cell whose formula contains OLAPOpen to that cell;
        /// filled by OLAPOpen and pruned each time OpenCells is read.
        /// </summary>
        private static Dictionary<string, Excel.Range> m_dOpenCells = new Dictionary<string, Excel.Range>();
        /// <summary>
        /// Maps a database key to the OLAPCube formula cells that used it, each keyed by its
        /// external address; filled by OLAPCube and handed out unfiltered by DatabaseCubeCells.
        /// </summary>
        private static Dictionary<string, Dictionary<string, Excel.Range>> m_ddDatabaseCubeCells = new Dictionary<string, Dictionary<string, Excel.Range>>();

        /// <summary>
        /// The host Excel application shared by every instance and every static handler; it is used
        /// by almost all methods here and is assigned outside this class.
        /// </summary>
        public static Excel._Application m_Excel = null;

        /// <summary>
        /// Settings object returned by OLAPGetSettings; its UpdateCalcSetting is called after each
        /// handled calculation and after a workbook opens.
        /// </summary>
        public static Settings sSettings;

        /// <summary>
        /// Per-instance user name remembered from the last successful login dialog, so a later
        /// OLAPOpen with a blank user name reuses it; the password is not kept.
        /// </summary>
        private string cachedUser;

        /// <summary>
        /// Instance access to the static m_Excel application.
        /// </summary>
        internal Excel._Application App
        {
            get { return m_Excel; }
        }

        /// <summary>
        /// Returns the registered OLAPOpen cells after pruning them: an entry survives only if its
        /// address still resolves and the cell's value is a string that Factory.Databases
        /// recognises as an open key. For example, a cell now showing "#OLAPERROR: ..." or a number
        /// is dropped. The pruned dictionary replaces the field, so the filtering sticks.
        /// </summary>
        internal static Dictionary<string, Excel.Range> OpenCells
        {
            get
            {
                // A fresh dictionary is built and swapped in because entries cannot be removed
                // from m_dOpenCells while it is being enumerated.
                Dictionary<string, Excel.Range> dFinal = new Dictionary<string, Excel.Range>();
                foreach (KeyValuePair<string, Excel.Range> kvpCell in m_dOpenCells)
                {
                    try
                    {
                        // get_Range is given the full external address recorded by OLAPOpen, so it
                        // finds the cell even when another sheet or workbook is active; it throws
                        // if that workbook or sheet is no longer available.
                        Excel.Range rTest = m_Excel.get_Range(kvpCell.Key);
                        if (rTest.Value2 is string && Factory.Databases.Contains(rTest.Value2 as string))
                        {
                            dFinal.Add(kvpCell.Key, kvpCell.Value);
                        }
                    }
                    catch
                    {
                        // When a stored address cannot be read, that entry is simply left out of
                        // the new dictionary and the whole database-to-cube-cell registry is
                        // emptied as well.
                        m_ddDatabaseCubeCells.Clear();
                    }
                }
                m_dOpenCells = dFinal;
                return m_dOpenCells;
            }
        }

        /// <summary>
        /// Exposes the OLAPCube cell registry as is; unlike OpenCells it performs no pruning.
        /// </summary>
        internal static Dictionary<string, Dictionary<string, Excel.Range>> DatabaseCubeCells
        {
            get { return m_ddDatabaseCubeCells; }
        }

        /// <summary>
        /// Reads true while the counter is non-zero. Setting true adds one and setting false
        /// subtracts one, so every true must be matched by a false; for example a nested DoResults
        /// leaves the counter at 2, and the inner finally brings it back to 1, still calculating.
        /// </summary>
        private static bool bCalculating
        {
            get { return m_iCalculating != 0; }
            set { m_iCalculating += value ? 1 : -1; }
        }

        /// <summary>
        /// Looks up the cache for a worksheet and creates and stores one on a miss, so every caller
        /// for the same sheet shares one instance. A null worksheet makes the Hashtable lookup
        /// throw ArgumentNullException.
        /// </summary>
        private static SheetCache GetSheetCache(Excel.Worksheet ws)
        {
            SheetCache cache = (SheetCache)m_htSheetCaches[ws];
            if (cache == null)
            {
                cache = new SheetCache(m_Excel, ws);
                m_htSheetCaches.Add(ws, cache);
            }
            return cache;
        }

        #endregion

        #region Static Functions

        /// <summary>
        /// Win32 key-state query used by Application_SheetCalculate; a negative result means the
        /// key is currently held down.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern short GetKeyState(int keyCode);

        /// <summary>
        /// Runs when the assembly is registered for COM. It creates the "Programmable" subkey under
        /// this class's CLSID, which Excel looks for before it lists an automation add-in's methods
        /// as worksheet functions. The GUID is upper-cased and wrapped in braces to match the form
        /// of CLSID key names.
        /// </summary>
        [ComRegisterFunction()]
        public static void RegisterFunction(Type t)
        {
            Registry.ClassesRoot.CreateSubKey(@"CLSID\{" + t.GUID.ToString().ToUpper() + "}" + @"\" + "Programmable");
        }

        /// <summary>
        /// Reverses RegisterFunction by deleting the same "Programmable" subkey; Registry
        /// DeleteSubKey throws if the key is absent.
        /// </summary>
        [ComUnregisterFunction()]
        public static void UnregisterFunction(Type t)
        {
            Registry.ClassesRoot.DeleteSubKey(@"CLSID\{" + t.GUID.ToString().ToUpper() + "}" + @"\" + "Programmable");
        }
        #endregion

        #region IOLAPFunctions Members

        /// <summary>
        /// Public parameterless constructor, required so COM clients such as Excel can create the
        /// class.
        /// </summary>
        public API()
        {
        }

        /// <summary>
        /// Applies a sheet cache's pending operations during a calculation. Outside a calculation,
        /// or inside one that is the cache's own second pass, it raises the counter, suspends input
        /// handling, calls ApplyOperations and, when that returns true, recalculates the sheet once
        /// more with SecondPass set. Called from Application_SheetCalculate.
        /// </summary>
        internal static void DoResults(Excel.Worksheet sheet)
        {
            // A calculation already in progress is ignored unless this sheet's cache is in its
            // second pass, which lets the recalculation started below run its own nested DoResults
            // instead of being blocked.
            if (bCalculating && !GetSheetCache(sheet).SecondPass)
            {
                return;
            }
            try
            {
                // Counted in a try/finally so the counter returns to its previous value even when
                // ApplyOperations or Calculate throws.
                bCalculating = true;

                if (sheet != null)
                {
                    // Cell writes made while operations are applied raise SheetChange; with this
                    // flag set Application_SheetChange ignores them instead of treating them as
                    // user input.
                    GetSheetCache(sheet).SuspendInputHandling = true;

                    // A true result means the applied operations changed cells whose dependents
                    // must be evaluated again.
                    if (GetSheetCache(sheet).ApplyOperations())
                    {
                        GetSheetCache(sheet).SecondPass = true;
                        // This recalculation raises the calculate event again; the nested
                        // DoResults passes the guard only because SecondPass is true, and
                        // OLAPTable and OLAPPivot see bCalculating and keep their existing objects
                        // instead of rebuilding them.
                        sheet.Calculate();
                        GetSheetCache(sheet).SecondPass = false;
                    }

                    // Input handling is turned back on only after both the applied writes and the
                    // second-pass recalculation are finished.
                    GetSheetCache(sheet).SuspendInputHandling = false;
                }
            }
            finally
            {
                bCalculating = false;
            }
        }

        /// <summary>
        /// Turns a worksheet argument into text: for a Range it reads Value2 and returns its
        /// ToString, or null for an empty cell; otherwise it returns the argument only if it
        /// already is a string. For example a cell holding 5 gives "5", but a boxed 5.0 passed
        /// directly gives null.
        /// </summary>
        internal static string RangeObjectToStr(object obj)
        {
            if (obj is Excel.Range)
            {
                obj = ((Excel.Range)obj).Value2;
                if (obj != null)
                {
                    return obj.ToString();
                }
                return null;
            }
            else
            {
                return obj as string;
            }
        }

        /// <summary>
        /// Returns the Database for a key, or null when the key is blank, contains the error prefix
        /// or is not an open connection; every exception, including DatabaseAccessor's "not an
        /// active database connection", is swallowed into null.
        /// </summary>
        public Api.Database OLAPGetConnection(string strDBKey)
        {
            try
            {
                DatabaseAccessor da = new DatabaseAccessor(strDBKey);

                // The accessor converts to bool through its implicit operator, which returns
                // Valid(); this "!accessor" test is the pattern used throughout the class.
                if (!da)
                    return null;

                return da.Database;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Hands COM clients the shared static settings object.
        /// </summary>
        public Settings OLAPGetSettings()
        {
            return sSettings;
        }

        /// <summary>
        /// Drills through from a worksheet cell: the source sheet's cache maps the cell to a cube
        /// coordinate, and an ExcelDrillThrough built from it is configured, executed and rendered
        /// onto the target sheet. Every failure, including a bad cast of saDisplayOrder, is
        /// swallowed, so the caller gets no indication.
        /// </summary>
        public void OLAPDrillThroughCell(string strDBKey, string strCube, Excel.Worksheet wsSourceSheet, Excel.Range rPoint, bool bToRelational, bool bExpress, bool bShowSummedRelValues, Object saDisplayOrder, Excel.Worksheet wsTargetSheet)
        {
            try
            {
                CubeAccessor ca = new CubeAccessor(strDBKey, strCube);

                if (!ca)
                    return;

                // The cache, not the cell's formula, supplies the coordinate; a null result skips
                // the drill-through entirely.
                Coordinate crd = GetSheetCache(wsSourceSheet).GetCellFactDataPoint(rPoint);

                if (crd != null)
                {
                    SO.ExcelDrillThrough dx = new SO.ExcelDrillThrough(ca.Cube, crd);
                    dx.IsToRelational = bToRelational;
                    dx.IsExpress = bExpress;
                    dx.ShowSummedRelVals = bShowSummedRelValues;
                    // saDisplayOrder arrives as a plain object from COM and must be castable to
                    // IEnumerable<string>, such as a string array; it is copied into a new list.
                    dx.DisplayOrder = new List<string>((IEnumerable<string>)saDisplayOrder);
                    dx.PerformDrillThrough();
                    dx.Render(wsTargetSheet);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same drill-through as OLAPDrillThroughCell, but the coordinate is built from an explicit
        /// array of member names instead of from a cell.
        /// </summary>
        public void OLAPDrillThrough(string strDBKey, string strCube, Object saPoint, bool bToRelational, bool bExpress, bool bShowSummedRelValues, Object saDisplayOrder, Excel.Worksheet wsTargetSheet)
        {
            try
            {
                CubeAccessor ca = new CubeAccessor(strDBKey, strCube);

                if (!ca)
                    return;

                // saPoint must be a string array; any other type raises InvalidCastException,
                // which the empty catch swallows.
                Coordinate crd = ca.Cube.CreateCoordinate((string[])saPoint, true);

                if (crd != null)
                {
                    SO.ExcelDrillThrough dx = new SO.ExcelDrillThrough(ca.Cube, crd);
                    dx.IsToRelational = bToRelational;
                    dx.IsExpress = bExpress;
                    dx.ShowSummedRelVals = bShowSummedRelValues;
                    dx.DisplayOrder = new List<string>((IEnumerable<string>)saDisplayOrder);
                    dx.PerformDrillThrough();
                    dx.Render(wsTargetSheet);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Expands or collapses, depending on bCollapse, the children shown for a parent cell
        /// through the sheet cache, the same call the expand and collapse menu handlers make for
        /// the active cell; errors are ignored.
        /// </summary>
        public void OLAPDrillDownInLine(Excel.Worksheet wsSourceSheet, Excel.Range rParent, bool bCollapse)
        {
            try
            {
                GetSheetCache(wsSourceSheet).OnExpandChildren(rParent, bCollapse);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Spreads one value across the target range with the method chosen by iSpreadType through
        /// SpreadMethods.GetSpreadMethod. There is no try/catch here, so any exception from
        /// building or writing the spread reaches the COM caller.
        /// </summary>
        public void OLAPSpread(Excel.Range rTarget, double dValue, int iSpreadType, [In][Optional] Excel.Range rOtherRow)
        {
            SO.ExcelSpread esSpread = new SO.ExcelSpread(rTarget);

            esSpread.SpreadValue = dValue;
            esSpread.SpreadMethod = SO.SpreadMethods.GetSpreadMethod(iSpreadType);
            // The optional second row is assigned only when the caller supplies one; otherwise
            // ExcelSpread keeps its own default.
            if (rOtherRow != null)
                esSpread.OtherRow = rOtherRow;

            esSpread.WriteSpreadValues();
        }

        /// <summary>
        /// Returns, as text, the access a security principal has to one cube point. The principal
        /// is looked up as a group first and then as a user, and the coordinate may be given as a
        /// string array, a semicolon-separated string or a range of cells. Only the accessor check
        /// and the principal lookup turn failures into error text; exceptions from coordinate
        /// creation or GetAccessToPoint propagate to the caller.
        /// </summary>
        public string OLAPFactSecurityPrivileges(string strDBKey, string strCube, string securityPrincipal, Object coordinate)
        {
            CubeAccessor ca = new CubeAccessor(strDBKey, strCube);

            // An invalid accessor, for example a blank cube name, is reported as formatted error
            // text.
            if (!ca)
                return FormatException(ca.Error);

            SecurityPrincipal srEntity;
            try
            {
                // Any exception from the group lookup falls through to the user lookup, so a name
                // that is not a group is tried as a user.
                srEntity = ca.Database.Security.Groups[securityPrincipal];
            }
            catch
            {
                try
                {
                    srEntity = ca.Database.Security.Users[securityPrincipal];
                }
                catch (Exception ex)
                {
                    // When both lookups fail, only the user lookup's message is returned.
                    return FormatException(ex.Message);
                }
            }

            // Stays null when the coordinate is none of the three handled types, for example a
            // number, and is passed on to CreateCoordinate as null.
            string[] saCoordinate = null;
            if (coordinate is string[])
            {
                saCoordinate = (string[])coordinate;
            }
            else if (coordinate is string)
            {
                // The array is sized to the cube's dimension count, empty parts are skipped and
                // reading stops once every slot is filled. For example "A;;B;C" with two
                // dimensions gives ["A","B"], while "A" with three dimensions gives
                // ["A",null,null].
                int iC = 0;
                saCoordinate = new string[ca.Cube.Dimensions.Count];
                foreach (string strCoordPart in ((string)coordinate).Split(new char[] { ';' }))
                {
                    if (!string.IsNullOrEmpty(strCoordPart))
                    {
                        saCoordinate[iC++] = strCoordPart;
                        if (iC == saCoordinate.Length)
                            break;
                    }
                }
            }
            else if (coordinate is Excel.Range)
            {
                // Cells are taken in the range's Cells order, with blank cells skipped and the
                // same early stop once every slot is filled; Convert.ToString turns numeric cells
                // into text, so a cell holding 5 contributes "5".
                int iC = 0;
                saCoordinate = new string[ca.Cube.Dimensions.Count];
                foreach (Excel.Range rCell in ((Excel.Range)coordinate).Cells)
                {
                    string strCoordPart = Convert.ToString(rCell.Value2);
                    if (!string.IsNullOrEmpty(strCoordPart))
                    {
                        saCoordinate[iC++] = strCoordPart;
                        if (iC == saCoordinate.Length)
                            break;
                    }
                }
            }

            Coordinate ccCrd = ca.Cube.CreateCoordinate(saCoordinate, true);

            // The access value returned by GetAccessToPoint is converted with ToString for display
            // in the cell.
            return ca.Cube.GetAccessToPoint(ccCrd, srEntity).ToString();
            
        }

        /// <summary>
        /// Counts the alias groups of a dimension, database-wide when strCube is empty or within
        /// the named cube otherwise. The return type is object so a successful count reaches the
        /// cell as a number while failures come back as error text.
        /// </summary>
        public Object OLAPAliasGroupCount(string strDBKey, string strDimension, string strCube)
        {
            // Volatile with the argument omitted marks the calling cell volatile, so Excel
            // re-evaluates it on every calculation and the result follows changes on the server;
            // nearly every lookup function starts this way.
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DimensionAccessor da = new DimensionAccessor(strDBKey, strDimension, strCube);

                if (!da)
                    return FormatException(da.Error);

                return da.AliasGroupsCount;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of the n-th alias group of a dimension; n is 1-based, so n = 1 selects
        /// the first group because AliasGroupAccessor subtracts one.
        /// </summary>
        public string OLAPAliasGroup(string strDBKey, string strDimension, Int32 n, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                AliasGroupAccessor aga = new AliasGroupAccessor(strDBKey, strDimension, n, strCube);

                if (!aga)
                    return FormatException(aga.Error);

                return aga.AliasGroup.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the alias that the named alias group gives to the n-th member, by 1-based
        /// position in the dimension's member list, not in the alias group.
        /// </summary>
        public string OLAPAlias(string strDBKey, string strDimension, string strGroup, Int32 n, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                AliasAccessor a = new AliasAccessor(strDBKey, strDimension, strGroup, n, strCube);

                if (!a)
                    return FormatException(a.Error);

                return a.AliasGroup.MemberToAlias(a.Member.Id);
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Reverse of OLAPMemberToAlias: finds the member that carries the given alias in the named
        /// group and returns its id.
        /// </summary>
        public string OLAPAliasToMember(string strDBKey, string strDimension, string strGroup, string strAlias, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                AliasGroupAccessor aga = new AliasGroupAccessor(strDBKey, strDimension, strGroup, strCube);

                if (!aga)
                    return FormatException(aga.Error);

                return aga.AliasGroup.AliasToMember(strAlias).Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Counts the direct children of a member; the member name is resolved through the
        /// dimension's Members.Resolve, from the cube's dimension when strCube is given.
        /// </summary>
        public Object OLAPChildCount(string strDBKey, string strDimension, string strMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, strMember, strCube);

                if (!ma)
                    return FormatException(ma.Error);

                return ma.ChildrenCount;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of a member's n-th child (1-based); with a cube given, the children come
        /// from the cube member rather than the database member.
        /// </summary>
        public string OLAPChild(string strDBKey, string strDimension, string strMember, Int32 n, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberChildAccessor mca = new MemberChildAccessor(strDBKey, strDimension, strMember, n, strCube);

                if (!mca)
                    return FormatException(mca.Error);

                return mca.Child.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the dimension's MaxLevel as a number, or error text on failure.
        /// </summary>
        public object OLAPDimMaxLevel(string strDBKey, string strDimension, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DimensionAccessor da = new DimensionAccessor(strDBKey, strDimension, strCube);

                if (!da)
                    return FormatException(da.Error);

                return da.Dimension.MaxLevel;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Checks only the direct children of strParent for strChild. An invalid accessor, for
        /// example a blank key or a blank parent name, gives FALSE rather than error text, while
        /// exceptions still give error text.
        /// </summary>
        public object OLAPIsChildOf(string strDBKey, string strDimension, string strParent, string strChild, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, strParent, strCube);

                if (!ma)
                    return false;

                return ma.Member.Children.Contains(strChild);
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Delegates with the two member arguments swapped, so it answers whether strParent has
        /// strChild as a direct child. For example OLAPIsParentOf(key, dim, "Q1", "Year", cube)
        /// calls OLAPIsChildOf(key, dim, "Year", "Q1", cube) and tests the children of "Year" for
        /// "Q1".
        /// </summary>
        public object OLAPIsParentOf(string strDBKey, string strDimension, string strChild, string strParent, string strCube)
        {
            return OLAPIsChildOf(strDBKey, strDimension, strParent, strChild, strCube);
        }

        /// <summary>
        /// Reports whether the database's security is turned on; an invalid accessor gives FALSE
        /// rather than error text.
        /// </summary>
        public Object OLAPIsSecureDatabase(string strDBKey)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DatabaseAccessor da = new DatabaseAccessor(strDBKey);

                if (!da)
                    return false;

                return da.Database.Security.IsSecured;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of the member at position 1 of the dimension's member list.
        /// </summary>
        public string OLAPMemberFirst(string strDBKey, string strDimension, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, 1, strCube);

                if (!ma)
                    return FormatException(ma.Error);

                return ma.Member.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Position of a member in the whole dimension: passes "ALL", which OLAPSubsetMemberIndex
        /// compares case-insensitively with "all", so its whole-dimension branch is taken and a
        /// 1-based position comes back.
        /// </summary>
        public object OLAPMemberIndex(string strDBKey, string strDimension, string strMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            return OLAPSubsetMemberIndex(strDBKey, strDimension, "ALL", strMember, strCube);
        }

        /// <summary>
        /// Returns the MaxLevel of the resolved member, database-level or cube-level depending on
        /// strCube.
        /// </summary>
        public Object OLAPMemberLevel(string strDBKey, string strDimension, string strMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, strMember, strCube);
                MembersArray pParents = ma.Member.Parents;

                if (!ma)
                    return FormatException(ma.Error);

                return ma.Member.MaxLevel;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of the member that follows the given one in the dimension's member list,
        /// found by taking its position and adding one; any exception from that lookup, such as at
        /// the end of the list, comes back as error text.
        /// </summary>
        public string OLAPMemberNext(string strDBKey, string strDimension, string strMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, strMember, strCube);

                if (!ma)
                    return FormatException(ma.Error);

                int i = ma.Dimension.Members.IndexOf(ma.Member);
                return ma.Dimension.Members[i + 1].Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the value the named property group holds for a member, looked up by the member
        /// name as given.
        /// </summary>
        public string OLAPMemberProperty(string strDBKey, string strDimension, string strMember, string strGroup, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                PropertyGroupAccessor pga = new PropertyGroupAccessor(strDBKey, strDimension, strGroup, strCube);

                if (!pga)
                    return FormatException(pga.Error);

                return pga.PropertyGroup.MemberToProperty(strMember);
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the weight of a child under one named parent: the dimension is taken from the
        /// database or from the cube, the child's parents are scanned for a case-insensitive id
        /// match, and the weight comes from that parent's entry for the child. For example parent
        /// "h1" matches a parent with id "H1". It returns -1 when none of the child's parents
        /// matches.
        /// </summary>
        public Object OLAPWeight(string strDBKey, string strDimension, string strParent, string strChild, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DatabaseAccessor da = new DatabaseAccessor(strDBKey);

                if (!da)
                    return FormatException(da.Error);

                Dimension d;
                // An empty cube name selects the database-level dimension; otherwise the dimension
                // is taken from the named cube.
                if (string.IsNullOrEmpty(strCube))
                {
                    d = da.Database.Dimensions[strDimension];
                }
                else
                {
                    d = da.Database.Cubes[strCube].Dimensions[strDimension];
                }

                // The child is found with the Members name indexer rather than Resolve, unlike
                // OLAPParentCount and OLAPParent.
                MembersArray ma = d.Members[strChild].Parents;
                foreach (Member m in ma)
                {
                    if (string.Compare(m.Id, strParent, true) == 0)
                    {
                        return m.Children[strChild].Weight;
                    }
                }
                return -1; // no parent found for child in string
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Counts the root members of a dimension.
        /// </summary>
        public Object OLAPRootCount(string strDBKey, string strDimension, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DimensionAccessor da = new DimensionAccessor(strDBKey, strDimension, strCube);

                if (!da)
                    return FormatException(da.Error);

                return da.RootsCount;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of the n-th root (1-based), from the cube dimension's roots when a cube
        /// is given.
        /// </summary>
        public string OLAPRoot(string strDBKey, string strDimension, Int32 n, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberRootAccessor mra = new MemberRootAccessor(strDBKey, strDimension, n, strCube);

                if (!mra)
                    return FormatException(mra.Error);

                return mra.Root.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Counts a dimension's property groups.
        /// </summary>
        public Object OLAPPropertyGroupCount(string strDBKey, string strDimension, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DimensionAccessor da = new DimensionAccessor(strDBKey, strDimension, strCube);

                if (!da)
                    return FormatException(da.Error);

                return da.PropertyGroupsCount;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of the n-th property group (1-based).
        /// </summary>
        public string OLAPPropertyGroup(string strDBKey, string strDimension, Int32 n, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                PropertyGroupAccessor pga = new PropertyGroupAccessor(strDBKey, strDimension, n, strCube);

                if (!pga)
                    return FormatException(pga.Error);

                return pga.PropertyGroup.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Counts the parents of a member. The member is found with Members.Resolve, and -1 is
        /// returned when Resolve gives null, so the cell shows -1 instead of error text for an
        /// unknown member.
        /// </summary>
        public Object OLAPParentCount(string strDBKey, string strDimension, string strMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DatabaseAccessor da = new DatabaseAccessor(strDBKey);

                if (!da)
                    return FormatException(da.Error);

                Dimension d;
                if (string.IsNullOrEmpty(strCube))
                {
                    d = da.Database.Dimensions[strDimension];
                }
                else
                {
                    d = da.Database.Cubes[strCube].Dimensions[strDimension];
                }

                Member m = d.Members.Resolve(strMember);
                if (m != null)
                {
                    return m.Parents.Count;
                }
                return -1; // no parent found for child in string
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of a member's n-th parent (1-based), or an empty string when the member
        /// cannot be resolved.
        /// </summary>
        public string OLAPParent(string strDBKey, string strDimension, string strMember, Int32 n, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DatabaseAccessor da = new DatabaseAccessor(strDBKey);

                if (!da)
                    return FormatException(da.Error);

                Dimension d;
                if (string.IsNullOrEmpty(strCube))
                {
                    d = da.Database.Dimensions[strDimension];
                }
                else
                {
                    d = da.Database.Cubes[strCube].Dimensions[strDimension];
                }

                Member m = d.Members.Resolve(strMember);
                if (m != null)
                {
                    // The position is 1-based: n = 1 reads Parents[0].
                    return m.Parents[n - 1].Id;
                }
                return string.Empty; // no parent found for child in string
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the alias of a member, given by name, in the named alias group.
        /// </summary>
        public string OLAPMemberToAlias(string strDBKey, string strDimension, string strGroup, string strMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                AliasGroupAccessor aga = new AliasGroupAccessor(strDBKey, strDimension, strGroup, strCube);

                if (!aga)
                    return FormatException(aga.Error);

                return aga.AliasGroup.MemberToAlias(strMember);
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Opens a connection and returns its id, which the caller's other formulas then pass as
        /// strDBKey. A blank provider selects Provider.selroTo, a blank user name falls back to the
        /// cached login user, and the calling cell is registered when its formula is an OLAPOpen
        /// call. On failure, if the error chain contains the invalid-credentials message a login
        /// dialog is shown and the open is retried; otherwise all the chained messages come back as
        /// one error string.
        /// </summary>
        public string OLAPOpen(string strServer, string strDB, string strProvider, string strUserName, string strPassword)
        {
            //make volatile
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                Provider p;
                if (string.IsNullOrEmpty(strProvider))
                    p = Api.Provider.selroTo;
                else
                    p = (Api.Provider)Enum.Parse(typeof(Provider), strProvider, true);

                // Only a blank user name is replaced; an explicit one is always used as given,
                // even when a user was cached.
                if (string.IsNullOrEmpty(strUserName))
                {
                    if (string.IsNullOrEmpty(this.cachedUser))
                        strUserName = "";
                    else
                        strUserName = this.cachedUser;
                }

                Database db = Factory.Databases.Open(p, strServer, strDB, strUserName, strPassword);
                // ThisCell is the cell whose formula is being evaluated; lower-casing the formula
                // makes the "olapopen" test case-insensitive, so only cells that call this
                // function directly are recorded.
                if (m_Excel.ThisCell.Formula.ToString().ToLower().Contains("olapopen"))
                {
                    // The absolute external A1 address, of the "[Book1]Sheet1!$A$1" kind, includes
                    // workbook and sheet, which keeps keys unique across sheets and lets OpenCells
                    // find the cell again with get_Range.
                    string cellID = m_Excel.ThisCell.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, null);
                    if (!m_dOpenCells.ContainsKey(cellID))
                    {
                        m_dOpenCells.Add(cellID, m_Excel.ThisCell);
                    }
                }

                return db.Id;
            }
            catch (Exception ex)
            {
                // Walks the outer exception and all inner ones looking for this exact credentials
                // message; any other failure skips the login dialog.
                bool bIsDoorman = false;
                for (Exception exTest = ex; exTest != null; exTest = exTest.InnerException)
                {
                    if (exTest.Message == "Your log-in credentials are invalid.")
                    {
                        bIsDoorman = true;
                        break;
                    }
                }

                if (bIsDoorman)
                {
                    // The dialog is modal and opens during formula evaluation, so Excel waits
                    // until it is closed.
                    fmLogin login = new fmLogin(strServer, strDB);
                    if (login.ShowDialog() == DialogResult.OK)
                    {
                        // Only the user name is cached for later calls; the password is passed to
                        // the retry and not kept.
                        this.cachedUser = login.strUsername;
                        // The retry calls OLAPOpen again with the entered credentials, so repeated
                        // bad credentials show the dialog again until the user cancels or the open
                        // succeeds.
                        return OLAPOpen(strServer, strDB, strProvider, login.strUsername, login.strPassword);
                    }
                }

                // Messages are joined outer first, separated by semicolons, for example "Open
                // failed;Server unreachable".
                StringBuilder sb = new StringBuilder(ex.Message);
                for (Exception exInner = ex.InnerException; exInner != null; exInner = exInner.InnerException)
                {
                    sb.Append(';').Append(exInner.Message);
                }
                return FormatException(sb.ToString());
            }
        }

        /// <summary>
        /// Closes the connection for a key and reports TRUE when Close did not throw, FALSE
        /// otherwise. Unlike the lookup functions it does not mark the cell volatile.
        /// </summary>
        public bool OLAPClose(string strDBKey)
        {
            try
            {
                Factory.Databases.Close(strDBKey);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Counts the cubes of a connected database.
        /// </summary>
        public Object OLAPCubeCount(string strDBKey)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DatabaseAccessor da = new DatabaseAccessor(strDBKey);

                if (!da)
                    return FormatException(da.Error);

                return da.CubesCount;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of the cube's n-th dimension (1-based); the cube must be named.
        /// </summary>
        public string OLAPCubeDimension(string strDBKey, string strCube, Int32 n)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                CubeDimensionAccessor cda = new CubeDimensionAccessor(strDBKey, strCube, n);

                if (!cda)
                    return FormatException(cda.Error);

                return cda.CubeDimension.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Counts the dimensions of a named cube; the write functions check their argument counts
        /// against this same value.
        /// </summary>
        public Object OLAPCubeDimCount(string strDBKey, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                CubeAccessor ca = new CubeAccessor(strDBKey, strCube);

                if (!ca)
                    return FormatException(ca.Error);

                return ca.CubeDimensionsCount;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns a cube's id, where oCube can be a name, a 1-based number or a range holding
        /// either. When the calling formula is an OLAPCube call, the cell is recorded under its
        /// database key the same way OLAPOpen records its cells.
        /// </summary>
        public string OLAPCube(string strDBKey, Object oCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                CubeAccessor ca = new CubeAccessor(strDBKey, oCube);

                if (!ca)
                    return FormatException(ca.Error);

                if (m_Excel.ThisCell.Formula.ToString().ToLower().Contains("olapcube"))
                {
                    string cellID = m_Excel.ThisCell.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, null);
                    // The inner dictionary for a database key is created on the first OLAPCube
                    // cell that uses that key.
                    if (!m_ddDatabaseCubeCells.ContainsKey(strDBKey))
                    {
                        m_ddDatabaseCubeCells.Add(strDBKey, new Dictionary<string, Excel.Range>());
                    }
                    if (!m_ddDatabaseCubeCells[strDBKey].ContainsKey(cellID))
                    {
                        m_ddDatabaseCubeCells[strDBKey].Add(cellID, m_Excel.ThisCell);
                    }
                }

                return ca.Cube.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Counts dimensions: the database's dimensions when strCube is empty, otherwise the named
        /// cube's dimensions.
        /// </summary>
        public Object OLAPDimCount(string strDBKey, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DimensionsAccessor da = new DimensionsAccessor(strDBKey, strCube);

                if (!da)
                    return FormatException(da.Error);

                return da.DimensionsCount;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of the n-th dimension (1-based), database-wide or within the cube.
        /// </summary>
        public string OLAPDimension(string strDBKey, Int32 n, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DimensionAccessor da = new DimensionAccessor(strDBKey, n, strCube);

                if (!da)
                    return FormatException(da.Error);

                return da.Dimension.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the dimension's Name rather than its Id; oDimension can be a name, a 1-based
        /// number or a range.
        /// </summary>
        public string OLAPDimensionName(string strDBKey, Object oDimension, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DimensionAccessor da = new DimensionAccessor(strDBKey, oDimension, strCube);

                if (!da)
                    return FormatException(da.Error);

                return da.Dimension.Name;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Counts all members of a dimension.
        /// </summary>
        public Object OLAPMemberCount(string strDBKey, string strDimension, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DimensionAccessor da = new DimensionAccessor(strDBKey, strDimension, strCube);

                if (!da)
                    return FormatException(da.Error);

                return da.DimensionMembersCount;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns a member's id; oMember can be a name, resolved through Members.Resolve, a
        /// 1-based position or a range holding either.
        /// </summary>
        public string OLAPMember(string strDBKey, string strDimension, Object oMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, oMember, strCube);

                if (!ma)
                    return FormatException(ma.Error);

                return ma.Member.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Same lookup as OLAPMember, but returns the member's Name instead of its Id.
        /// </summary>
        public string OLAPMemberName(string strDBKey, string strDimension, Object oMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, oMember, strCube);

                if (!ma)
                    return FormatException(ma.Error);

                return ma.Member.Name;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// The count includes one extra entry for the implicit "all" subset that OLAPSubset reports
        /// at position 1; for example a dimension with three stored subsets gives 4.
        /// </summary>
        public Object OLAPSubsetCount(string strDBKey, string strDimension, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DimensionAccessor da = new DimensionAccessor(strDBKey, strDimension, strCube);

                if (!da)
                    return FormatException(da.Error);

                return da.SubsetsCount + 1;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Position 1 is the implicit "all" subset; any other n is shifted down by one before
        /// SubsetAccessor subtracts its own one, so n = 2 reads Subsets[0].
        /// </summary>
        public string OLAPSubset(string strDBKey, string strDimension, Int32 n, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                if (n == 1)	// we have "all"
                    return "all";
                SubsetAccessor sa = new SubsetAccessor(strDBKey, strDimension, n - 1, strCube);

                if (!sa)
                    return FormatException(sa.Error);

                return sa.Subset.Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// "all" in any letter case counts every member of the dimension; any other name counts the
        /// members of that stored subset.
        /// </summary>
        public Object OLAPSubsetMemberCount(string strDBKey, string strDimension, string strSubset, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                if (string.Compare(strSubset, "all", true) == 0)
                {
                    DimensionAccessor da = new DimensionAccessor(strDBKey, strDimension, strCube);

                    if (!da)
                        return FormatException(da.Error);

                    return da.DimensionMembersCount;
                }
                else
                {
                    SubsetAccessor sa = new SubsetAccessor(strDBKey, strDimension, strSubset, strCube);

                    if (!sa)
                        return FormatException(sa.Error);

                    return sa.SubsetMembersCount;
                }
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of the n-th member (1-based) of a subset, with "all" meaning the whole
        /// dimension's member list.
        /// </summary>
        public string OLAPSubsetMember(string strDBKey, string strDimension, string strSubset, Int32 n, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                if (string.Compare(strSubset, "all", true) == 0)
                {
                    MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, n, strCube);

                    if (!ma)
                        return FormatException(ma.Error);

                    return ma.Member.Id;
                }
                else
                {
                    SubsetMemberAccessor sma = new SubsetMemberAccessor(strDBKey, strDimension, strSubset, n, strCube);

                    if (!sma)
                        return FormatException(sma.Error);

                    return sma.Member.Id;
                }
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the 1-based position of a member within a subset, or within the whole dimension
        /// for "all".
        /// </summary>
        public object OLAPSubsetMemberIndex(string strDBKey, string strDimension, string strSubset, string strMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                if (string.Compare(strSubset, "all", true) == 0)
                {
                    MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, strMember, strCube);

                    if (!ma)
                        return FormatException(ma.Error);

                    // IndexOf gives a 0-based position, so one is added; the first member reports
                    // 1.
                    return ma.Dimension.Members.IndexOf(ma.Member) + 1;
                }
                else
                {
                    SubsetMemberAccessor sma = new SubsetMemberAccessor(strDBKey, strDimension, strSubset, strMember, strCube);

                    if (!sma)
                        return FormatException(sma.Error);

                    // The subset is looked up again by name through the accessor's Dimension
                    // rather than taken from its Subset field.
                    return sma.Dimension.Subsets[strSubset].Members.IndexOf(sma.Member) + 1;
                }
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the user name stored on the database connection.
        /// </summary>
        public string OLAPCurrentUser(string strDBKey)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                DatabaseAccessor da = new DatabaseAccessor(strDBKey);

                if (!da)
                    return FormatException(da.Error);

                return da.Database.Connection.UserName;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the member's Type as its enum name.
        /// </summary>
        public string OLAPMemberType(string strDBKey, string strDimension, string strMember, string strCube)
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                MemberAccessor ma = new MemberAccessor(strDBKey, strDimension, strMember, strCube);

                if (!ma)
                    return FormatException(ma.Error);

                return ma.Member.Type.ToString();
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Writes an alias into the cube as a fact value. The coordinate is taken from K1 onward,
        /// the iMemberIndex-th member (1-based) of strDimension is looked up, its alias in
        /// strAliasGroup is written at that coordinate and the alias is returned. For example, in a
        /// three-dimension cube K1 to K3 give the point, and member index 2 writes the second
        /// member's alias.
        /// </summary>
        public string OLAPWriteAliasToCube(string strDBKey, string strDimension, string strAliasGroup, Int32 iMemberIndex, string strCube,
            string K1,
            [In] string K2 = "", [In] string K3 = "", [In] string K4 = "", [In] string K5 = "",
            [In] string K6 = "", [In] string K7 = "", [In] string K8 = "", [In] string K9 = "",
            [In] string K10 = "", [In] string K11 = "", [In] string K12 = "", [In] string K13 = "",
            [In] string K14 = "", [In] string K15 = "", [In] string K16 = "", [In] string K17 = "",
            [In] string K18 = "", [In] string K19 = "", [In] string K20 = "", [In] string K21 = "",
            [In] string K22 = "", [In] string K23 = "", [In] string K24 = "", [In] string K25 = "")
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                CubeAliasGroupAccessor ca = new CubeAliasGroupAccessor(strDBKey, strCube, strDimension, strAliasGroup);

                if (!ca)
                    return FormatException(ca.Error);

                // K1 is always taken and later arguments are added only until the first empty one,
                // so anything after a gap is ignored: K1="A", K2="", K3="X" yields just ["A"].
                List<string> cSlice = new List<string>();
                cSlice.Add(K1);

                if (K2.Length != 0)
                {
                    cSlice.Add(K2);
                    if (K3.Length != 0)
                    {
                        cSlice.Add(K3);
                        if (K4.Length != 0)
                        {
                            cSlice.Add(K4);
                            if (K5.Length != 0)
                            {
                                cSlice.Add(K5);
                                if (K6.Length != 0)
                                {
                                    cSlice.Add(K6);
                                    if (K7.Length != 0)
                                    {
                                        cSlice.Add(K7);
                                        if (K8.Length != 0)
                                        {
                                            cSlice.Add(K8);
                                            if (K9.Length != 0)
                                            {
                                                cSlice.Add(K9);
                                                if (K10.Length != 0)
                                                {
                                                    cSlice.Add(K10);
                                                    if (K11.Length != 0)
                                                    {
                                                        cSlice.Add(K11);
                                                        if (K12.Length != 0)
                                                        {
                                                            cSlice.Add(K12);
                                                            if (K13.Length != 0)
                                                            {
                                                                cSlice.Add(K13);
                                                                if (K14.Length != 0)
                                                                {
                                                                    cSlice.Add(K14);
                                                                    if (K15.Length != 0)
                                                                    {
                                                                        cSlice.Add(K15);
                                                                        if (K16.Length != 0)
                                                                        {
                                                                            cSlice.Add(K16);
                                                                            if (K17.Length != 0)
                                                                            {
                                                                                cSlice.Add(K17);
                                                                                if (K18.Length != 0)
                                                                                {
                                                                                    cSlice.Add(K18);
                                                                                    if (K19.Length != 0)
                                                                                    {
                                                                                        cSlice.Add(K19);
                                                                                        if (K20.Length != 0)
                                                                                        {
                                                                                            cSlice.Add(K20);
                                                                                            if (K21.Length != 0)
                                                                                            {
                                                                                                cSlice.Add(K21);
                                                                                                if (K22.Length != 0)
                                                                                                {
                                                                                                    cSlice.Add(K22);
                                                                                                    if (K23.Length != 0)
                                                                                                    {
                                                                                                        cSlice.Add(K23);
                                                                                                        if (K24.Length != 0)
                                                                                                        {
                                                                                                            cSlice.Add(K24);
                                                                                                            if (K25.Length != 0)
                                                                                                                cSlice.Add(K25);
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A write needs a full coordinate, so the count must equal the cube's dimension
                // count exactly; the read functions only reject too few arguments.
                if (cSlice.Count != ca.CubeDimensionsCount)
                    return FormatException("Wrong parameters!");

                for (int i = 0; i < cSlice.Count; ++i)
                {
                    // A null entry can only be K1, since every later argument has its Length read
                    // before it is added and a null there throws instead.
                    if (cSlice[i] == null)
                        return FormatException("Invalid Parameters!");
                }
                Coordinate c = ca.Cube.CreateCoordinate(cSlice.ToArray(), true);
                // The alias is cast to FactValue and written to the cell of the cube addressed by
                // the coordinate; iMemberIndex - 1 makes the index 1-based.
                ca.Cube.Write(c, (FactValue)ca.CubeAliasGroup.MemberToAlias(ca.CubeDimension.Members[iMemberIndex - 1].Id));

                // The alias is looked up again for the return value, so the cell shows the text
                // that was written.
                return ca.CubeAliasGroup.MemberToAlias(ca.CubeDimension.Members[iMemberIndex - 1].Id);
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Same collection and exact count check as OLAPWriteAliasToCube, with up to 26 coordinate
        /// arguments, but it writes the member's own id instead of an alias and returns that id.
        /// </summary>
        public string OLAPWriteMemberToCube(string strDBKey, string strDimension, Int32 iMemberIndex, string strCube,
            string K1,
            [In] string K2 = "", [In] string K3 = "", [In] string K4 = "", [In] string K5 = "",
            [In] string K6 = "", [In] string K7 = "", [In] string K8 = "", [In] string K9 = "",
            [In] string K10 = "", [In] string K11 = "", [In] string K12 = "", [In] string K13 = "",
            [In] string K14 = "", [In] string K15 = "", [In] string K16 = "", [In] string K17 = "",
            [In] string K18 = "", [In] string K19 = "", [In] string K20 = "", [In] string K21 = "",
            [In] string K22 = "", [In] string K23 = "", [In] string K24 = "", [In] string K25 = "",
            [In] string K26 = "")
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                CubeDimensionAccessor cda = new CubeDimensionAccessor(strDBKey, strCube, strDimension);

                if (!cda)
                    return FormatException(cda.Error);

                List<string> cSlice = new List<string>();
                cSlice.Add(K1);

                if (K2.Length != 0)
                {
                    cSlice.Add(K2);
                    if (K3.Length != 0)
                    {
                        cSlice.Add(K3);
                        if (K4.Length != 0)
                        {
                            cSlice.Add(K4);
                            if (K5.Length != 0)
                            {
                                cSlice.Add(K5);
                                if (K6.Length != 0)
                                {
                                    cSlice.Add(K6);
                                    if (K7.Length != 0)
                                    {
                                        cSlice.Add(K7);
                                        if (K8.Length != 0)
                                        {
                                            cSlice.Add(K8);
                                            if (K9.Length != 0)
                                            {
                                                cSlice.Add(K9);
                                                if (K10.Length != 0)
                                                {
                                                    cSlice.Add(K10);
                                                    if (K11.Length != 0)
                                                    {
                                                        cSlice.Add(K11);
                                                        if (K12.Length != 0)
                                                        {
                                                            cSlice.Add(K12);
                                                            if (K13.Length != 0)
                                                            {
                                                                cSlice.Add(K13);
                                                                if (K14.Length != 0)
                                                                {
                                                                    cSlice.Add(K14);
                                                                    if (K15.Length != 0)
                                                                    {
                                                                        cSlice.Add(K15);
                                                                        if (K16.Length != 0)
                                                                        {
                                                                            cSlice.Add(K16);
                                                                            if (K17.Length != 0)
                                                                            {
                                                                                cSlice.Add(K17);
                                                                                if (K18.Length != 0)
                                                                                {
                                                                                    cSlice.Add(K18);
                                                                                    if (K19.Length != 0)
                                                                                    {
                                                                                        cSlice.Add(K19);
                                                                                        if (K20.Length != 0)
                                                                                        {
                                                                                            cSlice.Add(K20);
                                                                                            if (K21.Length != 0)
                                                                                            {
                                                                                                cSlice.Add(K21);
                                                                                                if (K22.Length != 0)
                                                                                                {
                                                                                                    cSlice.Add(K22);
                                                                                                    if (K23.Length != 0)
                                                                                                    {
                                                                                                        cSlice.Add(K23);
                                                                                                        if (K24.Length != 0)
                                                                                                        {
                                                                                                            cSlice.Add(K24);
                                                                                                            if (K25.Length != 0)
                                                                                                            {
                                                                                                                cSlice.Add(K25);
                                                                                                                if (K26.Length != 0)
                                                                                                                    cSlice.Add(K26);
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The coordinate must cover every dimension of the cube; a shorter or longer list
                // is rejected.
                if (cSlice.Count != cda.CubeDimensionsCount)
                    return FormatException("Wrong parameters!");

                for (int i = 0; i < cSlice.Count; ++i)
                {
                    if (cSlice[i] == null)
                        return FormatException("Invalid Parameters!");
                }
                Coordinate c = cda.Cube.CreateCoordinate(cSlice.ToArray(), true);
                // iMemberIndex is 1-based; a value of 1 writes the id of the dimension's first
                // member.
                cda.Cube.Write(c, (FactValue)cda.CubeDimension.Members[iMemberIndex - 1].Id);

                return cda.CubeDimension.Members[iMemberIndex - 1].Id;
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Writes one value through the calling cell's sheet cache: K1 onward are collected until
        /// the first empty argument, the last collected argument is the value and the ones before
        /// it form the coordinate. For example ("A","B","12.5") writes 12.5 at coordinate
        /// ["A","B"]. The cache's OnWrite result is what the cell displays.
        /// </summary>
        public Object OLAPWrite(string strDBKey, string strCube,
            string K1, string K2,
            [In] string K3 = "", [In] string K4 = "", [In] string K5 = "", [In] string K6 = "",
            [In] string K7 = "", [In] string K8 = "", [In] string K9 = "", [In] string K10 = "",
            [In] string K11 = "", [In] string K12 = "", [In] string K13 = "", [In] string K14 = "",
            [In] string K15 = "", [In] string K16 = "", [In] string K17 = "", [In] string K18 = "",
            [In] string K19 = "", [In] string K20 = "", [In] string K21 = "", [In] string K22 = "",
            [In] string K23 = "", [In] string K24 = "", [In] string K25 = "", [In] string K26 = "",
            [In] string K27 = "", [In] string K28 = "")
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                // The calling cell identifies which worksheet's cache receives the write.
                Excel.Range rCell = m_Excel.ThisCell;

                ArrayList slice = new ArrayList();
                Object oVal;
                // Unlike the other collectors here, K1 itself must also be non-empty; when it is
                // empty the list stays empty and reading the last entry throws, which comes back
                // as error text.
                if (K1.Length > 0)
                {
                    slice.Add(K1);
                    if (K2.Length > 0)
                    {
                        slice.Add(K2);
                        if (K3.Length > 0)
                        {
                            slice.Add(K3);
                            if (K4.Length > 0)
                            {
                                slice.Add(K4);
                                if (K5.Length > 0)
                                {
                                    slice.Add(K5);
                                    if (K6.Length > 0)
                                    {
                                        slice.Add(K6);
                                        if (K7.Length > 0)
                                        {
                                            slice.Add(K7);
                                            if (K8.Length > 0)
                                            {
                                                slice.Add(K8);
                                                if (K9.Length > 0)
                                                {
                                                    slice.Add(K9);
                                                    if (K10.Length > 0)
                                                    {
                                                        slice.Add(K10);
                                                        if (K11.Length > 0)
                                                        {
                                                            slice.Add(K11);
                                                            if (K12.Length > 0)
                                                            {
                                                                slice.Add(K12);
                                                                if (K13.Length > 0)
                                                                {
                                                                    slice.Add(K13);
                                                                    if (K14.Length > 0)
                                                                    {
                                                                        slice.Add(K14);
                                                                        if (K15.Length > 0)
                                                                        {
                                                                            slice.Add(K15);
                                                                            if (K16.Length > 0)
                                                                            {
                                                                                slice.Add(K16);
                                                                                if (K17.Length > 0)
                                                                                {
                                                                                    slice.Add(K17);
                                                                                    if (K18.Length > 0)
                                                                                    {
                                                                                        slice.Add(K18);
                                                                                        if (K19.Length > 0)
                                                                                        {
                                                                                            slice.Add(K19);
                                                                                            if (K20.Length > 0)
                                                                                            {
                                                                                                slice.Add(K20);
                                                                                                if (K21.Length > 0)
                                                                                                {
                                                                                                    slice.Add(K21);
                                                                                                    if (K22.Length > 0)
                                                                                                    {
                                                                                                        slice.Add(K22);
                                                                                                        if (K23.Length > 0)
                                                                                                        {
                                                                                                            slice.Add(K23);
                                                                                                            if (K24.Length > 0)
                                                                                                            {
                                                                                                                slice.Add(K24);
                                                                                                                if (K25.Length > 0)
                                                                                                                {
                                                                                                                    slice.Add(K25);
                                                                                                                    if (K26.Length > 0)
                                                                                                                    {
                                                                                                                        slice.Add(K26);
                                                                                                                        if (K27.Length > 0)
                                                                                                                        {
                                                                                                                            slice.Add(K27);
                                                                                                                            if (K28.Length > 0)
                                                                                                                                slice.Add(K28);
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // 1 extra for the value
                int valIndex = slice.Count - 1;

                double d;
                // Text that parses as a double under the current culture is written as a number,
                // for example "12.5" becomes 12.5; anything else, such as "abc", is written as the
                // original string.
                if (double.TryParse((string)slice[valIndex], out d))
                    oVal = d;
                else
                    oVal = slice[valIndex];

                // Removing the value leaves only the coordinate; its length is not checked here
                // and is left to OnWrite.
                slice.RemoveAt(valIndex);
                // ToArray with typeof(String) produces a real string array, which the cast to
                // string[] needs.
                return GetSheetCache(rCell.Worksheet).OnWrite(strDBKey, strCube, (string[])slice.ToArray(typeof(String)), oVal);
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Registers a table anchored at the calling cell with that sheet's cache and shows
        /// "OLAPTable" in the cell. The coordinate arguments are objects, so cells, ranges or
        /// numbers can be passed, and collection stops at the first omitted argument rather than at
        /// an empty string. If anything fails, a table already registered for the cell is removed
        /// and error text is returned.
        /// </summary>
        public string OLAPTable(string strDBKey, string strCube, Object K1,
            [Optional] Object K2, [Optional] Object K3, [Optional] Object K4, [Optional] Object K5,
            [Optional] Object K6, [Optional] Object K7, [Optional] Object K8, [Optional] Object K9,
            [Optional] Object K10, [Optional] Object K11, [Optional] Object K12, [Optional] Object K13,
            [Optional] Object K14, [Optional] Object K15, [Optional] Object K16, [Optional] Object K17,
            [Optional] Object K18, [Optional] Object K19, [Optional] Object K20, [Optional] Object K21,
            [Optional] Object K22, [Optional] Object K23, [Optional] Object K24,
            [Optional] Object K25, [Optional] Object K26, [Optional] Object K27, [Optional] Object K28)
        {
            m_Excel.Volatile(System.Type.Missing);
            Excel.Range rCell = null;
            try
            {
                // The table only gets processed through the Excel event handlers, DoResults being
                // called from Application_SheetCalculate, so this throws when the application has
                // events turned off.
                CheckEventsEnabled();

                rCell = m_Excel.ThisCell;
                // During a calculation an existing table for this cell is left as it is, so the
                // recalculation DoResults starts does not rebuild the table it is applying.
                if (bCalculating && GetSheetCache(rCell.Worksheet).Tables.ContainsTable(rCell))
                    return "OLAPTable";

                CubeAccessor ca = new CubeAccessor(strDBKey, strCube);

                if (!ca)
                    return FormatException(ca.Error);

                ArrayList cSlice = new ArrayList();

                // An omitted optional Object parameter arrives as System.Reflection.Missing; the
                // chain stops at the first one, so arguments after a gap are ignored.
                if (!(K1 is System.Reflection.Missing))
                {
                    cSlice.Add(K1);

                    if (!(K2 is System.Reflection.Missing))
                    {
                        cSlice.Add(K2);
                        if (!(K3 is System.Reflection.Missing))
                        {
                            cSlice.Add(K3);
                            if (!(K4 is System.Reflection.Missing))
                            {
                                cSlice.Add(K4);
                                if (!(K5 is System.Reflection.Missing))
                                {
                                    cSlice.Add(K5);
                                    if (!(K6 is System.Reflection.Missing))
                                    {
                                        cSlice.Add(K6);
                                        if (!(K7 is System.Reflection.Missing))
                                        {
                                            cSlice.Add(K7);
                                            if (!(K8 is System.Reflection.Missing))
                                            {
                                                cSlice.Add(K8);
                                                if (!(K9 is System.Reflection.Missing))
                                                {
                                                    cSlice.Add(K9);
                                                    if (!(K10 is System.Reflection.Missing))
                                                    {
                                                        cSlice.Add(K10);
                                                        if (!(K11 is System.Reflection.Missing))
                                                        {
                                                            cSlice.Add(K11);
                                                            if (!(K12 is System.Reflection.Missing))
                                                            {
                                                                cSlice.Add(K12);
                                                                if (!(K13 is System.Reflection.Missing))
                                                                {
                                                                    cSlice.Add(K13);
                                                                    if (!(K14 is System.Reflection.Missing))
                                                                    {
                                                                        cSlice.Add(K14);
                                                                        if (!(K15 is System.Reflection.Missing))
                                                                        {
                                                                            cSlice.Add(K15);
                                                                            if (!(K16 is System.Reflection.Missing))
                                                                            {
                                                                                cSlice.Add(K16);
                                                                                if (!(K17 is System.Reflection.Missing))
                                                                                {
                                                                                    cSlice.Add(K17);
                                                                                    if (!(K18 is System.Reflection.Missing))
                                                                                    {
                                                                                        cSlice.Add(K18);
                                                                                        if (!(K19 is System.Reflection.Missing))
                                                                                        {
                                                                                            cSlice.Add(K19);
                                                                                            if (!(K20 is System.Reflection.Missing))
                                                                                            {
                                                                                                cSlice.Add(K20);
                                                                                                if (!(K21 is System.Reflection.Missing))
                                                                                                {
                                                                                                    cSlice.Add(K21);
                                                                                                    if (!(K22 is System.Reflection.Missing))
                                                                                                    {
                                                                                                        cSlice.Add(K22);
                                                                                                        if (!(K23 is System.Reflection.Missing))
                                                                                                        {
                                                                                                            cSlice.Add(K23);
                                                                                                            if (!(K24 is System.Reflection.Missing))
                                                                                                            {
                                                                                                                cSlice.Add(K24);
                                                                                                                if (!(K25 is System.Reflection.Missing))
                                                                                                                {
                                                                                                                    cSlice.Add(K25);
                                                                                                                    if (!(K26 is System.Reflection.Missing))
                                                                                                                    {
                                                                                                                        cSlice.Add(K26);
                                                                                                                        if (!(K27 is System.Reflection.Missing))
                                                                                                                        {
                                                                                                                            cSlice.Add(K27);
                                                                                                                            if (!(K28 is System.Reflection.Missing))
                                                                                                                                cSlice.Add(K28);
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Only too few arguments are rejected; extra arguments beyond the cube's dimension
                // count are passed on to the table.
                if (ca.CubeDimensionsCount > cSlice.Count)
                    return FormatException("Wrong parameters!");

                // The raw argument objects, strings, numbers or ranges, are handed to the table
                // unchanged.
                SO.Table t = new SO.Table(ca.Database, rCell, strDBKey, strCube, cSlice.ToArray());
                GetSheetCache(rCell.Worksheet).AddTable(t);
                return "OLAPTable";
            }
            catch (Exception ex)
            {
                // rCell is still null when reading ThisCell failed, and then there is no table
                // entry to remove.
                if (rCell != null)
                    GetSheetCache(rCell.Worksheet).Tables.RemoveTableIfExists(rCell);
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Registers a pivot that renders into rTarget, keyed by the calling cell, and shows
        /// "OLAPPivot" in the cell. The hide flags are integers where only 1 means true, and each
        /// display code packs two flags: an odd value expands levels and a value of 2 or more
        /// expands inline. The coordinate strings follow the usual rule of K1 and then arguments
        /// until the first empty one.
        /// </summary>
        public string OLAPPivot(string strDBKey, string strCube, Object rTarget, Int32 bHideEmptyRows, Int32 bHideEmptyCols, string strRowConstraint, string  strColConstraint, int iRowDisplay, int iColDisplay,
            string K1,
            [In] string K2 = "", [In] string K3 = "", [In] string K4 = "", [In] string K5 = "",
            [In] string K6 = "", [In] string K7 = "", [In] string K8 = "", [In] string K9 = "",
            [In] string K10 = "", [In] string K11 = "", [In] string K12 = "", [In] string K13 = "",
            [In] string K14 = "", [In] string K15 = "", [In] string K16 = "", [In] string K17 = "",
            [In] string K18 = "", [In] string K19 = "", [In] string K20 = "", [In] string K21 = "")
        {
            m_Excel.Volatile(System.Type.Missing);
            Excel.Range rCell = null;
            try
            {
                CheckEventsEnabled();

                rCell = m_Excel.ThisCell;
                // The pivot is looked up on the target range's worksheet, not necessarily the
                // calling cell's, but by the calling cell.
                if (bCalculating && GetSheetCache(((Excel.Range)rTarget).Worksheet).Pivots.ContainsPivot(rCell))
                    return "OLAPPivot";

                CubeAccessor ca = new CubeAccessor(strDBKey, strCube);

                if (!ca)
                    return FormatException(ca.Error);

                List<string> cSlice = new List<string>();

                cSlice.Add(K1);

                if (K2.Length != 0)
                {
                    cSlice.Add(K2);

                    if (K3.Length != 0)
                    {
                        cSlice.Add(K3);
                        if (K4.Length != 0)
                        {
                            cSlice.Add(K4);
                            if (K5.Length != 0)
                            {
                                cSlice.Add(K5);
                                if (K6.Length != 0)
                                {
                                    cSlice.Add(K6);
                                    if (K7.Length != 0)
                                    {
                                        cSlice.Add(K7);
                                        if (K8.Length != 0)
                                        {
                                            cSlice.Add(K8);
                                            if (K9.Length != 0)
                                            {
                                                cSlice.Add(K9);
                                                if (K10.Length != 0)
                                                {
                                                    cSlice.Add(K10);
                                                    if (K11.Length != 0)
                                                    {
                                                        cSlice.Add(K11);
                                                        if (K12.Length != 0)
                                                        {
                                                            cSlice.Add(K12);
                                                            if (K13.Length != 0)
                                                            {
                                                                cSlice.Add(K13);
                                                                if (K14.Length != 0)
                                                                {
                                                                    cSlice.Add(K14);
                                                                    if (K15.Length != 0)
                                                                    {
                                                                        cSlice.Add(K15);
                                                                        if (K16.Length != 0)
                                                                        {
                                                                            cSlice.Add(K16);
                                                                            if (K17.Length != 0)
                                                                            {
                                                                                cSlice.Add(K17);
                                                                                if (K18.Length != 0)
                                                                                {
                                                                                    cSlice.Add(K18);
                                                                                    if (K19.Length != 0)
                                                                                    {
                                                                                        cSlice.Add(K19);
                                                                                        if (K20.Length != 0)
                                                                                        {
                                                                                            cSlice.Add(K20);
                                                                                            if (K21.Length != 0)
                                                                                            {
                                                                                                cSlice.Add(K21);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (ca.CubeDimensionsCount > cSlice.Count)
                    return FormatException("Wrong parameters!");

                // For example a display code of 3 sets both flags, 2 only inline, 1 only levels
                // and 0 neither.
                bool bRowExpandLevels = iRowDisplay % 2 == 1;
                bool bRowExpandInline = iRowDisplay >= 2;
                bool bColExpandLevels = iColDisplay % 2 == 1;
                bool bColExpandInline = iColDisplay >= 2;

                // Comparing the hide arguments with 1 means any other number, such as 2 or -1,
                // turns hiding off.
                SO.Pivot p = new SO.Pivot(ca.Database, (Excel.Range)rTarget, rCell, strCube, bHideEmptyRows == 1, bHideEmptyCols == 1, strRowConstraint, strColConstraint, bRowExpandLevels, bColExpandLevels, bRowExpandInline, bColExpandInline, cSlice.ToArray());
                GetSheetCache(((Excel.Range)rTarget).Worksheet).AddPivot(p);
                return "OLAPPivot";
            }
            catch (Exception ex)
            {
                // Any pivot registered for the calling cell on the target sheet is removed before
                // the error text is returned.
                GetSheetCache(((Excel.Range)rTarget).Worksheet).Pivots.RemovePivotIfExists(rCell);
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Collects K1 and the following arguments up to the first empty one and passes them, with
        /// the calling cell, to that sheet's cache through OnRW. No database or cube lookup and no
        /// argument count check happen here; those are left to the cache.
        /// </summary>
        public Object OLAPReadWrite(string strDBKey, string strCube,
            string K1,
            [In] string K2 = "", [In] string K3 = "", [In] string K4 = "", [In] string K5 = "",
            [In] string K6 = "", [In] string K7 = "", [In] string K8 = "", [In] string K9 = "",
            [In] string K10 = "", [In] string K11 = "", [In] string K12 = "", [In] string K13 = "",
            [In] string K14 = "", [In] string K15 = "", [In] string K16 = "", [In] string K17 = "",
            [In] string K18 = "", [In] string K19 = "", [In] string K20 = "", [In] string K21 = "",
            [In] string K22 = "", [In] string K23 = "", [In] string K24 = "", [In] string K25 = "",
            [In] string K26 = "", [In] string K27 = "", [In] string K28 = "")
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                CheckEventsEnabled();

                List<string> cSlice = new List<string>();

                cSlice.Add(K1);

                if (K2.Length != 0)
                {
                    cSlice.Add(K2);

                    if (K3.Length != 0)
                    {
                        cSlice.Add(K3);
                        if (K4.Length != 0)
                        {
                            cSlice.Add(K4);
                            if (K5.Length != 0)
                            {
                                cSlice.Add(K5);
                                if (K6.Length != 0)
                                {
                                    cSlice.Add(K6);
                                    if (K7.Length != 0)
                                    {
                                        cSlice.Add(K7);
                                        if (K8.Length != 0)
                                        {
                                            cSlice.Add(K8);
                                            if (K9.Length != 0)
                                            {
                                                cSlice.Add(K9);
                                                if (K10.Length != 0)
                                                {
                                                    cSlice.Add(K10);
                                                    if (K11.Length != 0)
                                                    {
                                                        cSlice.Add(K11);
                                                        if (K12.Length != 0)
                                                        {
                                                            cSlice.Add(K12);
                                                            if (K13.Length != 0)
                                                            {
                                                                cSlice.Add(K13);
                                                                if (K14.Length != 0)
                                                                {
                                                                    cSlice.Add(K14);
                                                                    if (K15.Length != 0)
                                                                    {
                                                                        cSlice.Add(K15);
                                                                        if (K16.Length != 0)
                                                                        {
                                                                            cSlice.Add(K16);
                                                                            if (K17.Length != 0)
                                                                            {
                                                                                cSlice.Add(K17);
                                                                                if (K18.Length != 0)
                                                                                {
                                                                                    cSlice.Add(K18);
                                                                                    if (K19.Length != 0)
                                                                                    {
                                                                                        cSlice.Add(K19);
                                                                                        if (K20.Length != 0)
                                                                                        {
                                                                                            cSlice.Add(K20);
                                                                                            if (K21.Length != 0)
                                                                                            {
                                                                                                cSlice.Add(K21);
                                                                                                if (K22.Length != 0)
                                                                                                {
                                                                                                    cSlice.Add(K22);
                                                                                                    if (K23.Length != 0)
                                                                                                    {
                                                                                                        cSlice.Add(K23);
                                                                                                        if (K24.Length != 0)
                                                                                                        {
                                                                                                            cSlice.Add(K24);
                                                                                                            if (K25.Length != 0)
                                                                                                            {
                                                                                                                cSlice.Add(K25);
                                                                                                                if (K26.Length != 0)
                                                                                                                {
                                                                                                                    cSlice.Add(K26);
                                                                                                                    if (K27.Length != 0)
                                                                                                                    {
                                                                                                                        cSlice.Add(K27);
                                                                                                                        if (K28.Length != 0)
                                                                                                                            cSlice.Add(K28);
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return GetSheetCache(m_Excel.ThisCell.Worksheet).OnRW(m_Excel.ThisCell, strDBKey, strCube, cSlice.ToArray());
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Reads a fact value: the coordinate is gathered from K1 onward until the first empty
        /// argument, and a list shorter than the cube's dimension count is rejected. From a
        /// worksheet cell the read goes through that sheet's cache; when no calling cell can be
        /// obtained, the value is read straight from the cube.
        /// </summary>
        public Object OLAPRead(string strDBKey, string strCube,
            string K1,
            [In] string K2 = "", [In] string K3 = "", [In] string K4 = "", [In] string K5 = "",
            [In] string K6 = "", [In] string K7 = "", [In] string K8 = "", [In] string K9 = "",
            [In] string K10 = "", [In] string K11 = "", [In] string K12 = "", [In] string K13 = "",
            [In] string K14 = "", [In] string K15 = "", [In] string K16 = "", [In] string K17 = "",
            [In] string K18 = "", [In] string K19 = "", [In] string K20 = "", [In] string K21 = "",
            [In] string K22 = "", [In] string K23 = "", [In] string K24 = "", [In] string K25 = "",
            [In] string K26 = "", [In] string K27 = "", [In] string K28 = "")
        {
            m_Excel.Volatile(System.Type.Missing);
            try
            {
                Excel.Range rCell = null;
                // ThisCell can throw when the function is not being evaluated from a cell; that
                // failure is swallowed so rCell stays null and the direct read is used.
                try
                {
                    rCell = m_Excel.ThisCell;
                }
                catch
                { }

                CubeAccessor ca = new CubeAccessor(strDBKey, strCube);

                if (!ca)
                    return FormatException(ca.Error);

                List<string> cSlice = new List<string>();

                cSlice.Add(K1);

                if (K2.Length != 0)
                {
                    cSlice.Add(K2);

                    if (K3.Length != 0)
                    {
                        cSlice.Add(K3);
                        if (K4.Length != 0)
                        {
                            cSlice.Add(K4);
                            if (K5.Length != 0)
                            {
                                cSlice.Add(K5);
                                if (K6.Length != 0)
                                {
                                    cSlice.Add(K6);
                                    if (K7.Length != 0)
                                    {
                                        cSlice.Add(K7);
                                        if (K8.Length != 0)
                                        {
                                            cSlice.Add(K8);
                                            if (K9.Length != 0)
                                            {
                                                cSlice.Add(K9);
                                                if (K10.Length != 0)
                                                {
                                                    cSlice.Add(K10);
                                                    if (K11.Length != 0)
                                                    {
                                                        cSlice.Add(K11);
                                                        if (K12.Length != 0)
                                                        {
                                                            cSlice.Add(K12);
                                                            if (K13.Length != 0)
                                                            {
                                                                cSlice.Add(K13);
                                                                if (K14.Length != 0)
                                                                {
                                                                    cSlice.Add(K14);
                                                                    if (K15.Length != 0)
                                                                    {
                                                                        cSlice.Add(K15);
                                                                        if (K16.Length != 0)
                                                                        {
                                                                            cSlice.Add(K16);
                                                                            if (K17.Length != 0)
                                                                            {
                                                                                cSlice.Add(K17);
                                                                                if (K18.Length != 0)
                                                                                {
                                                                                    cSlice.Add(K18);
                                                                                    if (K19.Length != 0)
                                                                                    {
                                                                                        cSlice.Add(K19);
                                                                                        if (K20.Length != 0)
                                                                                        {
                                                                                            cSlice.Add(K20);
                                                                                            if (K21.Length != 0)
                                                                                            {
                                                                                                cSlice.Add(K21);
                                                                                                if (K22.Length != 0)
                                                                                                {
                                                                                                    cSlice.Add(K22);
                                                                                                    if (K23.Length != 0)
                                                                                                    {
                                                                                                        cSlice.Add(K23);
                                                                                                        if (K24.Length != 0)
                                                                                                        {
                                                                                                            cSlice.Add(K24);
                                                                                                            if (K25.Length != 0)
                                                                                                            {
                                                                                                                cSlice.Add(K25);
                                                                                                                if (K26.Length != 0)
                                                                                                                {
                                                                                                                    cSlice.Add(K26);
                                                                                                                    if (K27.Length != 0)
                                                                                                                    {
                                                                                                                        cSlice.Add(K27);
                                                                                                                        if (K28.Length != 0)
                                                                                                                            cSlice.Add(K28);
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (ca.CubeDimensionsCount > cSlice.Count)
                    return FormatException("Wrong parameters!");

                // Cell reads go through the sheet cache, which receives the calling cell together
                // with the resolved database and cube.
                if (rCell != null)
                    return GetSheetCache(rCell.Worksheet).OnRead(rCell, ca.Database, ca.Cube, cSlice.ToArray());
                // Without a cell the value is read directly from the cube and converted for return
                // by FactValue.Convert.
                return FactValue.Convert(DataRetrieval.ReadFromCube(ca.Cube, cSlice.ToArray()));
            }
            catch (Exception ex)
            {
                return FormatException(ex.Message);
            }
        }

        /// <summary>
        /// Prefixes a message with strErrorPrefix and ": ", for example "Cube not specified"
        /// becomes "#OLAPERROR: Cube not specified"; that prefix is what DatabaseAccessor looks for
        /// in chained keys.
        /// </summary>
        internal string FormatException(string strMessage)
        {
            return strErrorPrefix + ": " + strMessage;
        }

        #endregion

        #region Modular Helper Functions

        /// <summary>
        /// Throws when Excel's EnableEvents is false, because the event handlers below are then not
        /// called; OLAPTable, OLAPPivot and OLAPReadWrite call it first.
        /// </summary>
        private static void CheckEventsEnabled()
        {
            if (!m_Excel.EnableEvents)
                throw new Exception("The EnableEvents property of your Excel application is set to false.");
        }
        #endregion

        #region Internal Procedures for the Add-in

        /// <summary>
        /// Calculate handler: it returns during SheetChange input handling, may skip one
        /// calculation while a watched key is held in automatic mode, then runs DoResults,
        /// refreshes the calculation setting and turns Interactive back on when nothing is
        /// calculating. Errors are shown in a dialog and Interactive is forced on.
        /// </summary>
        internal static void Application_SheetCalculate(object Sh)
        {
            try
            {
                if (m_bInSheetChange)
                    return;

                // The key test applies only in automatic calculation; in manual mode every
                // calculation proceeds.
                if (m_Excel.Calculation == Excel.XlCalculation.xlCalculationAutomatic)
                {
                    // [Enter] or cursor keys indicate not final calc
                    if (GetKeyState(13) < 0 || GetKeyState(37) < 0 || GetKeyState(39) < 0 || GetKeyState(40) < 0 || GetKeyState(46) < 0)
                    {
                        // The first calculation seen while such a key is down is skipped and the
                        // flag is set, so the next one runs even if the key is still held;
                        // Application_SheetChange clears the flag again.
                        if (!m_bForceFinalCalc)
                        {
                            m_bForceFinalCalc = true;
                            return;
                        }
                    }
                }

                // Sh is null after the cast for a sheet that is not a worksheet, such as a chart
                // sheet.
                DoResults(Sh as Excel.Worksheet);
                sSettings.UpdateCalcSetting();

                // Interactive is turned back on only once the counter is back to zero, so a nested
                // calculation does not switch it on early.
                if (!bCalculating && !m_Excel.Interactive)
                {
                    m_Excel.Interactive = true;
                }
            }
            catch (Exception ex)
            {
                selroTo.Windows.Forms.ExceptionForm ef = new selroTo.Windows.Forms.ExceptionForm(ex);
                ef.ShowDialog();
                
                // Interactive is forced on after an error so Excel does not remain
                // non-interactive.
                m_Excel.Interactive = true;
            }
        }

        internal static void Application_SheetSelectionChange(object Sh, Microsoft.Office.Interop.Excel.Range Target)
        {
            try
            {
                // Selection change event is also triggered by pressing ok on save as dialog after clicking on series formula
                // this caused the selected 'all columns' range to be passed as a parameter which caused an exception - we don't
                // want to handle a range that is larger than the total number of columns in the worksheet
                if (m_Excel.ActiveWindow.SelectedSheets.Count == 1 && Target.Count < Target.Worksheet.Columns.Count)
                    GetSheetCache(Sh as Excel.Worksheet).OnSelect(Target);
            }
            catch
            {}
        }

        /// <summary>
        /// Same rule as the selection handler, applied to the current selection when a sheet is
        /// activated; if the selection is not a Range, such as a shape, the cast throws and the
        /// empty catch ignores it.
        /// </summary>
        internal static void Application_SheetActivate(object Sh)
        {
            try
            {
                if (m_Excel.ActiveWindow.SelectedSheets.Count == 1 &&
                    ((Excel.Range)m_Excel.Selection).Count < (m_Excel.ActiveSheet as Excel.Worksheet).Columns.Count)
                    GetSheetCache(Sh as Excel.Worksheet).OnSelect(m_Excel.Selection as Excel.Range);
            }
            catch
            {}
        }

        /// <summary>
        /// Change handler for user input. Unless the cache has suspended input handling, every
        /// changed cell is passed to OnEnter, with calculation switched to manual for the duration
        /// and m_bInSheetChange set. The finally block restores the calculation mode and clears
        /// both flags even if OnEnter throws.
        /// </summary>
        internal static void Application_SheetChange(object Sh, Excel.Range Target)
        {
            try
            {
                if (GetSheetCache(Sh as Excel.Worksheet).SuspendInputHandling == false)
                {
                    // Both the row count and the column count must differ from the sheet's, so
                    // whole rows and whole columns are skipped as well as the whole sheet.
                    if ((Sh as Excel.Worksheet).Rows.Count != Target.Cells.Rows.Count &&
                    (Sh as Excel.Worksheet).Columns.Count != Target.Cells.Columns.Count)              // Check to make sure it's not the entire worksheet
                    {
                        // Calculation is held in manual mode while cells are handled so each
                        // cell's processing does not trigger recalculation; the previous mode is
                        // restored afterwards.
                        Excel.XlCalculation lCalcMode = m_Excel.Calculation;
                        if (lCalcMode != Excel.XlCalculation.xlCalculationManual)
                            m_Excel.Calculation = Excel.XlCalculation.xlCalculationManual;

                        m_bInSheetChange = true;
                        try
                        {
                            foreach (Excel.Range r in Target.Cells)
                            {
                                GetSheetCache(Sh as Excel.Worksheet).OnEnter(r, true);
                            }
                        }
                        finally
                        {
                            m_bInSheetChange = false;
                            if (lCalcMode != Excel.XlCalculation.xlCalculationManual)
                                m_Excel.Calculation = lCalcMode;

                            if (m_bForceFinalCalc)
                                m_bForceFinalCalc = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                selroTo.Windows.Forms.ExceptionForm ef = new selroTo.Windows.Forms.ExceptionForm(ex);
                ef.ShowDialog();
            }
        }

        /// <summary>
        /// Workbook-open handler: primes the active sheet's cache with the current selection, using
        /// the same size limit as the selection handlers, then refreshes the calculation setting;
        /// all errors are swallowed.
        /// </summary>
        internal static void Application_WorkbookOpen(Excel.Workbook Wb)
        {
            try
            {
                try
                {
                // The initial select doesn't happen until the first selection change for some reason
                // so we need do this even for the initial selection event
                    if (((Excel.Range)m_Excel.Selection).Count < (((Excel.Workbook)Wb).ActiveSheet as Excel.Worksheet).Columns.Count)
                        GetSheetCache(((Excel.Workbook)Wb).ActiveSheet as Excel.Worksheet).OnSelect(m_Excel.Selection as Excel.Range);
                }
                catch
                {}

                sSettings.UpdateCalcSetting();
            }
            catch
            {}
        }

        /// <summary>
        /// Hands a double-click to the sheet cache, which can set bCancel. A NullReferenceException
        /// is reported with a hint to calculate the sheet first, any other error is shown as is,
        /// and in both cases the selection moves to Target.Next, the cell to the right.
        /// </summary>
        internal static void Application_SheetBeforeDoubleClick(object Sh, Excel.Range Target, ref bool bCancel)
        {
            try
            {
                GetSheetCache(Sh as Excel.Worksheet).OnDoubleClick(Target, ref bCancel);
            }
            catch (NullReferenceException)
            {
                Exception ex = new Exception("selroTo Excel was unable to initialize the form, please make sure the sheet has been calced before double-clicking.");
                ExceptionForm ef = new ExceptionForm(ex);
                ef.ShowDialog();
                Target.Next.Select();
            }
            catch (Exception ex)
            {
                ExceptionForm ef = new ExceptionForm(ex);
                ef.ShowDialog();
                Target.Next.Select();
            }
        }

        /// <summary>
        /// Opens the connection wizard for the application without blocking Excel.
        /// </summary>
        internal static void DatabaseWizard_Click(CommandBarButton cbButton, ref bool bCancel)
        {
            fmConnectionWizard cw = new fmConnectionWizard(m_Excel);
            cw.Show();
        }

        /// <summary>
        /// Opens the slice wizard bound to the active worksheet's cache; the form is shown without
        /// blocking Excel.
        /// </summary>
        internal static void SliceWizard_Click(CommandBarButton cbButton, ref bool bCancel)
        {
            fmSliceWizard sw = new fmSliceWizard(GetSheetCache(m_Excel.ActiveSheet as Excel.Worksheet));
            sw.Show();
        }

        /// <summary>
        /// Starts the modeler by reading the CLSID registered for the selroTo.Application ProgID,
        /// then that class's LocalServer32 default value, and passing it to Process.Start. Any
        /// failure along the way, including a missing registry key, shows the "not available"
        /// message.
        /// </summary>
        internal static void LaunchModeler_Click(CommandBarButton cbButton, ref bool bCancel)
        {
            try
            {
                RegistryKey rkProgID = Registry.ClassesRoot.OpenSubKey(@"selroTo.Application\CLSID");
                string strCLSID = (string)rkProgID.GetValue("");
                rkProgID.Close();

                RegistryKey rkCLSID = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + strCLSID + @"\LocalServer32");
                string strKeyValue1 = (string)rkCLSID.GetValue("");
                rkCLSID.Close();

                Process.Start(strKeyValue1);
            }
            catch
            {
                Exception ex = new Exception("The selroTo Modeler is not available on your system.");
                ExceptionForm ef = new ExceptionForm(ex);
                ef.ShowDialog();
            }
        }

        /// <summary>
        /// Expands the children of the active cell through its sheet's cache; errors are shown in a
        /// dialog.
        /// </summary>
        internal static void ExpandChildren_Click(CommandBarButton cbButton, ref bool bCancel)
        {
            try
            {
                GetSheetCache(m_Excel.ActiveSheet as Excel.Worksheet).OnExpandChildren((Excel.Range)m_Excel.ActiveCell, false);
            }
            catch (Exception ex)
            {
                selroTo.Windows.Forms.ExceptionForm ef = new selroTo.Windows.Forms.ExceptionForm(ex);
                ef.ShowDialog();
            }
        }

        /// <summary>
        /// Same as ExpandChildren_Click but with the collapse flag set.
        /// </summary>
        internal static void CollapseChildren_Click(CommandBarButton cbButton, ref bool bCancel)
        {
            try
            {
                GetSheetCache(m_Excel.ActiveSheet as Excel.Worksheet).OnExpandChildren((Excel.Range)m_Excel.ActiveCell, true);
            }
            catch (Exception ex)
            {
                selroTo.Windows.Forms.ExceptionForm ef = new selroTo.Windows.Forms.ExceptionForm(ex);
                ef.ShowDialog();
            }
        }

        /// <summary>
        /// Drill-through from the menu: the active cell's coordinate comes from its sheet's cache,
        /// the dialog configures the drill-through, and on OK the result is executed and rendered
        /// onto a newly added worksheet, which Worksheets.Add with all arguments omitted inserts
        /// before the active sheet.
        /// </summary>
        internal static void DrillThrough_Click(CommandBarButton cbButton, ref bool bCancel)
        {
            Coordinate dPoint = GetSheetCache(m_Excel.ActiveSheet as Excel.Worksheet).GetCellFactDataPoint((Excel.Range)m_Excel.ActiveCell);

            if (dPoint != null)
            {
                selroTo.Windows.Forms.fmDrillThrough dtf = new selroTo.Windows.Forms.fmDrillThrough(dPoint);
                if (dtf.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        dtf.DrillThrough.PerformDrillThrough();

                        Excel.Worksheet sheet = m_Excel.Worksheets.Add(System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing) as Excel.Worksheet;
                        dtf.DrillThrough.Render(sheet);
                    }
                    catch (Exception ex)
                    {
                        selroTo.Windows.Forms.ExceptionForm ef = new selroTo.Windows.Forms.ExceptionForm(ex);
                        ef.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the spread form for the current selection, but only when it holds at least two
        /// cells; otherwise an explanatory message is shown.
        /// </summary>
        internal static void Spread_Click(CommandBarButton cbButton, ref bool bCancel)
        {
            if (((Excel.Range)m_Excel.Selection).Count > 1)
            {
                fmSpread sw = new fmSpread((Excel.Range)m_Excel.Selection);
                sw.Show();
            }
            else
            {
                Exception ex = new Exception("In order to spread, please select at least 2 cells that will be used for data entry.");
                selroTo.Windows.Forms.ExceptionForm ef = new selroTo.Windows.Forms.ExceptionForm(ex);
                ef.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Base of the accessor chain that the worksheet functions use. Each derived constructor
        /// first runs its base, returns at once if the base is invalid, records a "not specified"
        /// message when its own argument is blank and otherwise resolves the object by name or by
        /// 1-based position. Blank input ends up in Error, while failed lookups throw out of the
        /// constructor and are caught by the calling function.
        /// </summary>
        internal class DatabaseAccessor
        {
            #region Variables and Properties

            protected static string ConnectError = "Connect to DB first!";

            /// <summary>
            /// Filled by the TryGetValue out parameter; it stays null when the key is blank or
            /// already an error string.
            /// </summary>
            public readonly Api.Database Database;

            /// <summary>
            /// Null means valid; because every derived constructor returns once the base is
            /// invalid, the first message set is the one reported.
            /// </summary>
            protected string m_Error;

            #endregion

            #region Constructors

            internal DatabaseAccessor(string strDBKey)
            {
                // A blank key or one containing the error prefix, for example a cell referring to
                // a failed OLAPOpen, gives ConnectError instead of a lookup.
                if (string.IsNullOrEmpty(strDBKey) || strDBKey.Contains(strErrorPrefix))
                {
                    m_Error = ConnectError;
                    return;
                }

                // A well-formed key that is not an open connection throws, which the caller turns
                // into error text naming the key.
                if (!Factory.Databases.TryGetValue(strDBKey, out Database))
                    throw new Exception("'" + strDBKey + "' is not an active database connection.");
            }
            #endregion

            #region Overrideables

            /// <summary>
            /// Valid whenever no error message has been recorded along the constructor chain.
            /// </summary>
            public virtual bool Valid()
            {
                return m_Error == null;
            }
            #endregion

            #region Casting Operators

            /// <summary>
            /// Lets the API methods write "if (!accessor)"; it calls Valid() on the instance, so a
            /// null accessor would throw NullReferenceException.
            /// </summary>
            public static implicit operator bool(DatabaseAccessor da)
            {
                return da.Valid();
            }
            #endregion

            #region Interface Functions

            public string Error
            {
                get { return m_Error; }
            }

            /// <summary>
            /// Reads the cube count from the resolved database, so it is only meaningful after a
            /// successful validity check.
            /// </summary>
            internal Int32 CubesCount
            {
                get { return Database.Cubes.Count; }
            }
            #endregion
        }

        /// <summary>
        /// Picks the dimension collection: with an empty cube name it holds the database's
        /// Dimensions and leaves Cube and CubeDimensions null; otherwise it resolves the named cube
        /// and holds that cube's dimensions instead.
        /// </summary>
        internal class DimensionsAccessor : DatabaseAccessor
        {
            #region Variables and Properties

            public readonly Api.Dimensions Dimensions;
            public readonly Api.Cube Cube;
            public readonly Api.CubeDimensions CubeDimensions;
            #endregion

            #region Constructors

            internal DimensionsAccessor(string strDBKey, string strCube) : base(strDBKey)
            {
                if (!base.Valid())
                    return;

                if (string.IsNullOrEmpty(strCube))
                {
                    Dimensions = Database.Dimensions;
                    return;
                }

                Cube = Database.Cubes[strCube];
                CubeDimensions = Cube.Dimensions;

            }
            #endregion

            #region Interface Functions

            /// <summary>
            /// Counts whichever collection the constructor set, preferring the cube's dimensions.
            /// </summary>
            internal int DimensionsCount
            {
                get
                {
                    if (CubeDimensions != null)
                        return CubeDimensions.Count;

                    return Dimensions.Count;
                }
            }

            #endregion
        }

        /// <summary>
        /// Resolves one dimension by name, 1-based number or worksheet value, from the cube's
        /// dimensions when a cube was named or the database's otherwise. Dimension is always set on
        /// success; CubeDimension is set only for a cube, and every accessor derived from this one
        /// checks it for null to choose between database-level and cube-level collections.
        /// </summary>
        internal class DimensionAccessor : DimensionsAccessor
        {
            #region Variables and Properties

            protected static string DimSpecError = "Dimension not specified";

            public readonly Api.Dimension Dimension;
            public readonly Api.CubeDimension CubeDimension;
            #endregion

            #region Constructors

            internal DimensionAccessor(string strDBKey, string strDimension, string strCube) : base(strDBKey, strCube)
            {
                if (!base.Valid())
                    return;

                // Only the name and object overloads reject blank input; the numeric overload
                // passes any number straight to the indexer.
                if (string.IsNullOrEmpty(strDimension))
                {
                    m_Error = DimSpecError;
                    return;
                }

                if (CubeDimensions == null)
                {
                    Dimension = Dimensions[strDimension];
                }
                else
                {
                    Dimension = CubeDimension = CubeDimensions[strDimension];
                }
            }

            internal DimensionAccessor(string strDBKey, int nDimension, string strCube) : base(strDBKey, strCube)
            {
                if (!base.Valid())
                    return;

                if (CubeDimensions == null)
                {
                    // nDimension is 1-based: 1 reads the first dimension.
                    Dimension = Dimensions[nDimension - 1];
                }
                else
                {
                    Dimension = CubeDimension = CubeDimensions[nDimension - 1];
                }
            }

            internal DimensionAccessor(string strDBKey, Object oDimension, string strCube) : base(strDBKey, strCube)
            {
                if (!base.Valid())
                    return;

                // A range argument is replaced by the cell's Value2, so an empty cell arrives as
                // null and is rejected below.
                Excel.Range r = oDimension as Excel.Range;
                if (r != null)
                {
                    oDimension = r.Value2;
                }

                if (oDimension == null || (oDimension is string && (string)oDimension == string.Empty))
                {
                    m_Error = DimSpecError;
                    return;
                }

                // Strings are names; any other value goes through Convert.ToInt32 as a 1-based
                // position, so the worksheet number 2 reads index 1, and a fraction such as 2.5
                // rounds to the nearest even integer, 2.
                if (CubeDimensions == null)
                {
                    if (oDimension is string)
                        Dimension = Dimensions[(string)oDimension];
                    else
                        Dimension = Dimensions[Convert.ToInt32(oDimension) - 1];
                }
                else
                {
                    if (oDimension is string)
                        Dimension = CubeDimension = CubeDimensions[(string)oDimension];
                    else
                        Dimension = CubeDimension = CubeDimensions[Convert.ToInt32(oDimension) - 1];
                }
            }
            #endregion

            #region Interface Functions

            /// <summary>
            /// The count properties read the resolved Dimension directly, so callers use them only
            /// after the accessor has passed its validity check.
            /// </summary>
            internal int AliasGroupsCount
            {
                get { return Dimension.AliasGroups.Count; }
            }

            internal int PropertyGroupsCount
            {
                get { return Dimension.PropertyGroups.Count; }
            }

            internal int SubsetsCount
            {
                get { return Dimension.Subsets.Count; }
            }

            internal int RootsCount
            {
                get { return Dimension.Roots.Count; }
            }

            internal int DimensionMembersCount
            {
                get { return Dimension.Members.Count; }
            }
            #endregion
        }

        /// <summary>
        /// Resolves one cube of a connected database by name, 1-based number or worksheet value;
        /// its Cube field is what the read, write, table and pivot functions work against.
        /// </summary>
        internal class CubeAccessor : DatabaseAccessor
        {
            #region Variables and Properties

            protected static string CubeSpecError = "Cube not specified";

            public readonly Api.Cube Cube;
            #endregion

            #region Constructors

            internal CubeAccessor(string strDBKey, string strCube) : base(strDBKey)
            {
                if (!base.Valid())
                    return;

                // A blank cube name becomes CubeSpecError, so cube-bound functions show a message
                // rather than throwing.
                if (string.IsNullOrEmpty(strCube))
                {
                    m_Error = CubeSpecError;
                    return;
                }

                Cube = Database.Cubes[strCube];

            }

            internal CubeAccessor(string strDBKey, Int32 nCube) : base(strDBKey)
            {
                if (!base.Valid())
                    return;

                // No blank check here: nCube is used directly as a 1-based position.
                Cube = Database.Cubes[nCube - 1];

            }

            /// <summary>
            /// Same input rules as DimensionAccessor's object overload: a range is replaced by its
            /// value, null or "" is rejected, strings are names and anything else is a 1-based
            /// number.
            /// </summary>
            internal CubeAccessor(string strDBKey, Object oCube) : base(strDBKey)
            {
                if (!base.Valid())
                    return;

                Excel.Range r = oCube as Excel.Range;
                if (r != null)
                {
                    oCube = r.Value2;
                }

                if (oCube == null || (oCube is string && (string)oCube == string.Empty))
                {
                    m_Error = CubeSpecError;
                    return;
                }

                if (oCube is string)
                    Cube = Database.Cubes[(string)oCube];
                else
                    Cube = Database.Cubes[Convert.ToInt32(oCube) - 1];

            }
            #endregion

            #region Interface Functions

            /// <summary>
            /// The number of dimensions of the resolved cube, used by the read and write functions
            /// to check how many coordinate arguments they received.
            /// </summary>
            internal Int32 CubeDimensionsCount
            {
                get { return Cube.Dimensions.Count; }
            }
            #endregion
        }

        /// <summary>
        /// Resolves one dimension of a named cube, by name or 1-based number; unlike
        /// DimensionAccessor it always requires a cube.
        /// </summary>
        internal class CubeDimensionAccessor : CubeAccessor
        {
            #region Variables and Properties

            protected static string DimSpecError = "Dimension not specified";

            public readonly Api.CubeDimension CubeDimension;
            #endregion

            #region Constructors

            internal CubeDimensionAccessor(string strDBKey, string strCube, string strDimension) : base(strDBKey, strCube)
            {
                if (!base.Valid())
                    return;

                if (string.IsNullOrEmpty(strDimension))
                {
                    m_Error = DimSpecError;
                    return;
                }

                // Looked up in the cube's own dimension collection, so the result is always a
                // CubeDimension.
                CubeDimension = Cube.Dimensions[strDimension];
            }

            internal CubeDimensionAccessor(string strDBKey, string strCube, Int32 nDimension) : base(strDBKey, strCube)
            {
                if (!base.Valid())
                    return;

                // nDimension is 1-based, so 1 reads the cube's first dimension.
                CubeDimension = Cube.Dimensions[nDimension - 1];
            }
            #endregion
        }

        /// <summary>
        /// Adds the named alias group of a cube dimension on top of CubeDimensionAccessor;
        /// OLAPWriteAliasToCube uses it to turn a member id into the alias it writes.
        /// </summary>
        internal class CubeAliasGroupAccessor : CubeDimensionAccessor
        {
            #region Variables and Properties

            protected static string AliasGroupSpecError = "AliasGroup not specified";

            public readonly Api.CubeAliasGroup CubeAliasGroup;
            #endregion

            #region Constructors

            internal CubeAliasGroupAccessor(string strDBKey, string strCube, string strDimension, string strAliasGroup) : base(strDBKey, strCube, strDimension)
            {
                if (!base.Valid())
                    return;

                if (string.IsNullOrEmpty(strAliasGroup))
                {
                    m_Error = AliasGroupSpecError;
                    return;
                }

                CubeAliasGroup = CubeDimension.AliasGroups[strAliasGroup];
            }
            #endregion
        }

        /// <summary>
        /// Resolves a member of the dimension chosen by DimensionAccessor. Names go through
        /// Members.Resolve while numbers are 1-based positions; with a cube the cube dimension's
        /// members are used and CubeMember is set too.
        /// </summary>
        internal class MemberAccessor : DimensionAccessor
        {
            #region Variables and Properties
            protected static string MemberSpecError = "Member not specified";
            
            public readonly Api.Member Member;
            public readonly Api.CubeMember CubeMember;
            #endregion

            #region Constructors
            internal MemberAccessor(string strDBKey, string strDimension, string strMember, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                if (string.IsNullOrEmpty(strMember))
                {
                    m_Error = MemberSpecError;
                    return;
                }

                if (CubeDimension == null)
                {
                    Member = Dimension.Members.Resolve(strMember);
                }
                else
                {
                    Member = CubeMember = CubeDimension.Members.Resolve(strMember);
                }
            }

            /// <summary>
            /// nMember is 1-based: OLAPMemberFirst passes 1 to get the member at position 0.
            /// </summary>
            internal MemberAccessor(string strDBKey, string strDimension, Int32 nMember, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                if (CubeDimension == null)
                {
                    Member = Dimension.Members[nMember - 1];
                }
                else
                {
                    Member = CubeMember = CubeDimension.Members[nMember - 1];
                }
            }

            internal MemberAccessor(string strDBKey, string strDimension, Object oMember, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                // A range argument is replaced by the cell's value before the blank and type
                // checks.
                Excel.Range r = oMember as Excel.Range;
                if (r != null)
                {
                    oMember = r.Value2;
                }

                if (oMember == null || (oMember is string && (string)oMember == string.Empty))
                {
                    m_Error = MemberSpecError;
                    return;
                }

                if (CubeDimension == null)
                {
                    if (oMember is string)
                        Member = Dimension.Members.Resolve((string)oMember);
                    else
                        Member = Dimension.Members[Convert.ToInt32(oMember) - 1];
                }
                else
                {
                    if (oMember is string)
                        Member = CubeMember = CubeDimension.Members.Resolve((string)oMember);
                    else
                        Member = CubeMember = CubeDimension.Members[Convert.ToInt32(oMember) - 1];
                }
            }
            #endregion

            #region Interface Functions
            /// <summary>
            /// Reads from the resolved Member, which is the cube member when a cube was named.
            /// </summary>
            internal int ChildrenCount
            {
                get { return Member.Children.Count; }
            }
            #endregion
        }

        /// <summary>
        /// Adds the n-th child (1-based) of the resolved member; with a cube the child comes from
        /// the cube member's own children and CubeChild is set too.
        /// </summary>
        internal class MemberChildAccessor : MemberAccessor
        {
            #region Variables and Properties
            public readonly Api.Member Child;
            public readonly Api.CubeMember CubeChild;
            #endregion

            #region Constructors
            internal MemberChildAccessor(string strDBKey, string strDimension, string strMember, int nChild, string strCube) : base(strDBKey, strDimension, strMember, strCube)
            {
                if (!base.Valid())
                    return;

                if (CubeMember == null)
                {
                    Child = Member.Children[nChild - 1];
                }
                else
                {
                    Child = CubeChild = CubeMember.Children[nChild - 1];
                }
            }
            #endregion
        }

        /// <summary>
        /// Resolves the n-th root member (1-based) of a dimension, from the cube dimension when a
        /// cube is named.
        /// </summary>
        internal class MemberRootAccessor : DimensionAccessor
        {
            #region Variables and Properties
            public readonly Api.Member Root;
            public readonly Api.CubeMember CubeRoot;
            #endregion

            #region Constructors
            internal MemberRootAccessor(string strDBKey, string strDimension, int nRoot, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                if (CubeDimension == null)
                {
                    Root = Dimension.Roots[nRoot - 1];
                }
                else
                {
                    Root = CubeRoot = CubeDimension.Roots[nRoot - 1];
                }
            }
            #endregion
        }

        /// <summary>
        /// Resolves a stored subset of a dimension by name or 1-based number; the implicit "all"
        /// subset is handled by the API functions and never reaches this class.
        /// </summary>
        internal class SubsetAccessor : DimensionAccessor
        {
            #region Variables and Properties
            protected static string SubsetSpecError = "Subset not specified";
            
            public readonly Api.Subset Subset;
            public readonly Api.CubeSubset CubeSubset;
            #endregion

            #region Constructors
            internal SubsetAccessor(string strDBKey, string strDimension, string strSubset, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                if (string.IsNullOrEmpty(strSubset))
                {
                    m_Error = SubsetSpecError;
                    return;
                }

                if (CubeDimension == null)
                {
                    Subset = Dimension.Subsets[strSubset];
                }
                else
                {
                    Subset = CubeSubset = CubeDimension.Subsets[strSubset];
                }
            }

            internal SubsetAccessor(string strDBKey, string strDimension, Int32 nSubset, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                if (CubeDimension == null)
                {
                    Subset = Dimension.Subsets[nSubset - 1];
                }
                else
                {
                    Subset = CubeSubset = CubeDimension.Subsets[nSubset - 1];
                }
            }
            #endregion
            
            #region Interface Functions
            /// <summary>
            /// Counts the members of the resolved subset.
            /// </summary>
            internal int SubsetMembersCount
            {
                get { return Subset.Members.Count; }
            }
            #endregion
        }

        /// <summary>
        /// Resolves a member within a subset, by name through the subset's Members.Resolve or by
        /// 1-based position. It derives from SubsetAccessor rather than MemberAccessor, so it
        /// declares its own Member and CubeMember fields.
        /// </summary>
        internal class SubsetMemberAccessor : SubsetAccessor
        {
            #region Variables and Properties
            protected static string MemberSpecError = "Member not specified";

            public readonly Api.Member Member;
            public readonly Api.CubeMember CubeMember;
            #endregion

            #region Constructors
            internal SubsetMemberAccessor(string strDBKey, string strDimension, string strSubset, string strMember, string strCube) : base(strDBKey, strDimension, strSubset, strCube)
            {
                if (!base.Valid())
                    return;

                if (string.IsNullOrEmpty(strMember))
                {
                    m_Error = MemberSpecError;
                    return;
                }

                // CubeSubset is only set when the subset came from a cube dimension, so it decides
                // which member list is searched.
                if (CubeSubset == null)
                {
                    Member = Subset.Members.Resolve(strMember);
                }
                else
                {
                    Member = CubeMember = CubeSubset.Members.Resolve(strMember);
                }
            }

            internal SubsetMemberAccessor(string strDBKey, string strDimension, string strSubset, Int32 nMember, string strCube) : base(strDBKey, strDimension, strSubset, strCube)
            {
                if (!base.Valid())
                    return;

                if (CubeSubset == null)
                {
                    Member = Subset.Members[nMember - 1];
                }
                else
                {
                    Member = CubeMember = CubeSubset.Members[nMember - 1];
                }
            }
            #endregion
        }

        /// <summary>
        /// Resolves a dimension's alias group by name or 1-based number, setting CubeAliasGroup as
        /// well when the dimension belongs to a named cube.
        /// </summary>
        internal class AliasGroupAccessor : DimensionAccessor
        {
            #region Variables and Properties
            protected static string AliasGroupSpecError = "AliasGroup not specified";

            public readonly Api.AliasGroup AliasGroup;
            public readonly Api.CubeAliasGroup CubeAliasGroup;
            #endregion

            #region Constructors
            internal AliasGroupAccessor(string strDBKey, string strDimension, string strAliasGroup, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                if (string.IsNullOrEmpty(strAliasGroup))
                {
                    m_Error = AliasGroupSpecError;
                    return;
                }

                if (CubeDimension == null)
                {
                    AliasGroup = Dimension.AliasGroups[strAliasGroup];
                }
                else
                {
                    AliasGroup = CubeAliasGroup = CubeDimension.AliasGroups[strAliasGroup];
                }
            }

            internal AliasGroupAccessor(string strDBKey, string strDimension, Int32 nAliasGroup, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                if (CubeDimension == null)
                {
                    AliasGroup = Dimension.AliasGroups[nAliasGroup - 1];
                }
                else
                {
                    AliasGroup = CubeAliasGroup = CubeDimension.AliasGroups[nAliasGroup - 1];
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds the member at a 1-based position in the dimension's member list; OLAPAlias then
        /// asks the alias group for that member's alias.
        /// </summary>
        internal class AliasAccessor : AliasGroupAccessor
        {
            #region Variables and Properties
            public readonly Api.Member Member;
            public readonly Api.CubeMember CubeMember;
            #endregion

            #region Constructors
            internal AliasAccessor(string strDBKey, string strDimension, string strAliasGroup, int nMember, string strCube) : base(strDBKey, strDimension, strAliasGroup, strCube)
            {
                if (!base.Valid())
                    return;

                if (CubeDimension == null)
                {
                    Member = Dimension.Members[nMember - 1];
                }
                else
                {
                    Member = CubeMember = CubeDimension.Members[nMember - 1];
                }
            }
            #endregion
        }

        /// <summary>
        /// Resolves a dimension's property group by name or 1-based number, setting
        /// CubePropertyGroup as well for a cube dimension; OLAPMemberProperty and OLAPPropertyGroup
        /// read from it.
        /// </summary>
        internal class PropertyGroupAccessor : DimensionAccessor
        {
            #region Variables and Properties
            protected static string PropertyGroupSpecError = "PropertyGroup not specified";

            public readonly Api.PropertyGroup PropertyGroup;
            public readonly Api.CubePropertyGroup CubePropertyGroup;
            #endregion

            #region Constructors
            internal PropertyGroupAccessor(string strDBKey, string strDimension, string strPropertyGroup, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                // Null and empty names are both rejected, the same test string.IsNullOrEmpty makes
                // in the other accessors.
                if (strPropertyGroup == null || strPropertyGroup == string.Empty)
                {
                    m_Error = PropertyGroupSpecError;
                    return;
                }

                if (CubeDimension == null)
                {

                    PropertyGroup = Dimension.PropertyGroups[strPropertyGroup];
                }
                else
                {
                    PropertyGroup = CubePropertyGroup = CubeDimension.PropertyGroups[strPropertyGroup];
                }
            }

            internal PropertyGroupAccessor(string strDBKey, string strDimension, Int32 nPropertyGroup, string strCube) : base(strDBKey, strDimension, strCube)
            {
                if (!base.Valid())
                    return;

                if (CubeDimension == null)
                {
                    // nPropertyGroup is 1-based, so OLAPPropertyGroup with n = 1 reads the first
                    // group.
                    PropertyGroup = Dimension.PropertyGroups[nPropertyGroup - 1];
                }
                else
                {
                    PropertyGroup = CubePropertyGroup = CubeDimension.PropertyGroups[nPropertyGroup - 1];
                }
            }
            #endregion
        }
    }
}

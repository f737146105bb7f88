/*
 * Declares the COM-visible set of OLAP functions offered to Excel and other automation clients:
 * reading and writing cube cells, looking up metadata about cubes, dimensions, members, subsets,
 * aliases and hierarchies, and routines that work on Excel sheets and ranges. OLAPOpen is the only
 * member that takes server and database names, and most other members take a strDBKey string
 * first. Many lookups end with an optional strCube that defaults to "". The cell functions take
 * long runs of positional slots, so callers fill the slots they need and omit the rest.
 */
using System;
using System.Runtime.InteropServices;
using selroTo.Api;

using selroTo.ReportingObjects;
using selroTo.Excel.garroRen;

namespace selroTo.Excel
{
    /// <summary>
    /// InterfaceIsDual exposes the members both through IDispatch for late-bound callers such as
    /// VBA and through a vtable for early binding. The fixed Guid is the interface identity that
    /// COM clients bind to, so reordering, inserting or removing members changes the vtable layout
    /// and can break compiled early-bound clients.
    /// </summary>
    [
		InterfaceType(ComInterfaceType.InterfaceIsDual),
		Guid("6137F3AC-CD33-4BEF-BE7C-A240D442960F")    
    ]
    public interface IOLAPFunctions
    {
        /// <summary>
        /// Takes strDBKey, strCube, a required K1 and 27 optional strings K2 to K28 that default to
        /// "", 30 parameters in all. The object return is marshalled as a VARIANT, so the result is
        /// not limited to text.
        /// </summary>
        object OLAPReadWrite(string strDBKey, string strCube, string K1,
            [In] string K2 = "", [In] string K3 = "", [In] string K4 = "", [In] string K5 = "",
            [In] string K6 = "", [In] string K7 = "", [In] string K8 = "", [In] string K9 = "",
            [In] string K10 = "", [In] string K11 = "", [In] string K12 = "", [In] string K13 = "",
            [In] string K14 = "", [In] string K15 = "", [In] string K16 = "", [In] string K17 = "",
            [In] string K18 = "", [In] string K19 = "", [In] string K20 = "", [In] string K21 = "",
            [In] string K22 = "", [In] string K23 = "", [In] string K24 = "", [In] string K25 = "",
            [In] string K26 = "", [In] string K27 = "", [In] string K28 = "");
        /// <summary>
        /// rTarget is typed object rather than an Excel Range, so whatever the caller passes
        /// arrives as a VARIANT. With nine leading parameters and K1 to K21, this also totals 30
        /// parameters.
        /// </summary>
        string OLAPPivot(string strDBKey, string strCube, object rTarget, int bHideEmptyRows,
            int bHideEmptyCols, string strRowConstraint, string strColConstraint, int iRowDisplay,
            int iColDisplay, string K1,
            [In] string K2 = "", [In] string K3 = "", [In] string K4 = "", [In] string K5 = "",
            [In] string K6 = "", [In] string K7 = "", [In] string K8 = "", [In] string K9 = "",
            [In] string K10 = "", [In] string K11 = "", [In] string K12 = "", [In] string K13 = "",
            [In] string K14 = "", [In] string K15 = "", [In] string K16 = "", [In] string K17 = "",
            [In] string K18 = "", [In] string K19 = "", [In] string K20 = "", [In] string K21 = "");
        /// <summary>
        /// Unlike OLAPRead, K2 to K28 here are object parameters with OptionalAttribute and no
        /// default. An omitted argument therefore arrives as a missing value (Type.Missing from C#,
        /// a missing VARIANT from COM) rather than "", and each slot can carry non-string values.
        /// </summary>
        string OLAPTable(string strDBKey, string strCube, object K1,
            [Optional] object K2, [Optional] object K3, [Optional] object K4, [Optional] object K5, [Optional] object K6,
            [Optional] object K7, [Optional] object K8, [Optional] object K9, [Optional] object K10, [Optional] object K11, [Optional] object K12,
            [Optional] object K13, [Optional] object K14, [Optional] object K15, [Optional] object K16, [Optional] object K17, [Optional] object K18,
            [Optional] object K19, [Optional] object K20, [Optional] object K21, [Optional] object K22, [Optional] object K23, [Optional] object K24,
            [Optional] object K25, [Optional] object K26, [Optional] object K27, [Optional] object K28);
        /// <summary>
        /// Has the same shape as OLAPReadWrite: two leading strings, a required K1, and K2 to K28
        /// defaulting to "", 30 parameters in all.
        /// </summary>
        object OLAPRead(string strDBKey, string strCube, string K1, [In] string K2 = "",
            [In] string K3 = "", [In] string K4 = "", [In] string K5 = "", [In] string K6 = "",
            [In] string K7 = "", [In] string K8 = "", [In] string K9 = "", [In] string K10 = "",
            [In] string K11 = "", [In] string K12 = "", [In] string K13 = "", [In] string K14 = "",
            [In] string K15 = "", [In] string K16 = "", [In] string K17 = "", [In] string K18 = "",
            [In] string K19 = "", [In] string K20 = "", [In] string K21 = "", [In] string K22 = "",
            [In] string K23 = "", [In] string K24 = "", [In] string K25 = "", [In] string K26 = "",
            [In] string K27 = "", [In] string K28 = "");
        /// <summary>
        /// Selects by int position n, while OLAPSubsetMemberIndex on the next line takes strMember
        /// and returns object instead of string.
        /// </summary>
        string OLAPSubsetMember(string strDBKey, string strDimension, string strSubset, int n, [In] string strCube = "");
        object OLAPSubsetMemberIndex(string strDBKey, string strDimension, string strSubset, string strMember, [In] string strCube = "");
        object OLAPSubsetMemberCount(string strDBKey, string strDimension, string strSubset, [In] string strCube = "");
        string OLAPSubset(string strDBKey, string strDimension, int n, [In] string strCube = "");
        object OLAPSubsetCount(string strDBKey, string strDimension, [In] string strCube = "");
        /// <summary>
        /// oMember is object, so the member can be passed as a value of any type, unlike the int n
        /// used by OLAPDimension and OLAPSubset.
        /// </summary>
        string OLAPMember(string strDBKey, string strDimension, object oMember, [In] string strCube = "");
        string OLAPMemberName(string strDBKey, string strDimension, object oMember, [In] string strCube = "");
        object OLAPMemberCount(string strDBKey, string strDimension, [In] string strCube = "");
        string OLAPDimension(string strDBKey, int n, [In] string strCube = "");
        string OLAPDimensionName(string strDBKey, object oDimension, [In] string strCube = "");
        /// <summary>
        /// strCube is optional here, while OLAPCubeDimCount below requires it as a positional
        /// parameter.
        /// </summary>
        object OLAPDimCount(string strDBKey, [In] string strCube = "");
        string OLAPCubeDimension(string strDBKey, string strCube, int n);
        object OLAPCubeDimCount(string strDBKey, string strCube);
        string OLAPCube(string strDBKey, object oCube);
        object OLAPCubeCount(string strDBKey);
        /// <summary>
        /// strProvider, strUserName and strPassword default to "", so a caller may pass only the
        /// server and database.
        /// </summary>
        string OLAPOpen(string strServer, string strDB, [In] string strProvider = "", [In] string strUserName = "", [In] string strPassword = "");
        /// <summary>
        /// Takes only strDBKey and is the only member in the interface that returns bool.
        /// </summary>
        bool OLAPClose(string strDBKey);
        object OLAPAliasGroupCount(string strDBKey, string strDimension, [In] string strCube = "");
        string OLAPAliasGroup(string strDBKey, string strDimension, int n, [In] string strCube = "");
        string OLAPAlias(string strDBKey, string strDimension, string strGroup, int n, [In] string strCube = "");
        /// <summary>
        /// Takes strGroup and then strAlias, whereas OLAPMemberToAlias below takes strGroup and
        /// then strMember; callers must keep the two orders apart.
        /// </summary>
        string OLAPAliasToMember(string strDBKey, string strDimension, string strGroup, string strAlias, [In] string strCube = "");
        object OLAPChildCount(string strDBKey, string strDimension, string strMember, [In] string strCube = "");
        string OLAPChild(string strDBKey, string strDimension, string strMember, int n, [In] string strCube = "");
        object OLAPDimMaxLevel(string strDBKey, string strDimension, [In] string strCube = "");
        /// <summary>
        /// Takes strParent before strChild, while OLAPIsParentOf on the next line takes strChild
        /// before strParent; swapping arguments between the two reverses the relationship being
        /// tested.
        /// </summary>
        object OLAPIsChildOf(string strDBKey, string strDimension, string strParent, string strChild, [In] string strCube = "");
        object OLAPIsParentOf(string strDBKey, string strDimension, string strChild, string strParent, [In] string strCube = "");
        object OLAPIsSecureDatabase(string strDBKey);
        string OLAPMemberFirst(string strDBKey, string strDimension, [In] string strCube = "");
        object OLAPMemberIndex(string strDBKey, string strDimension, string strMember, [In] string strCube = "");
        object OLAPMemberLevel(string strDBKey, string strDimension, string strMember, [In] string strCube = "");
        string OLAPMemberNext(string strDBKey, string strDimension, string strMember, [In] string strCube = "");
        string OLAPMemberProperty(string strDBKey, string strDimension, string strMember, string strGroup, [In] string strCube = "");
        string OLAPMemberToAlias(string strDBKey, string strDimension, string strGroup, string strMember, [In] string strCube = "");
        string OLAPParent(string strDBKey, string strDimension, string strMember, int n, [In] string strCube = "");
        object OLAPParentCount(string strDBKey, string strDimension, string strMember, [In] string strCube = "");
        string OLAPPropertyGroup(string strDBKey, string strDimension, int n, [In] string strCube = "");
        object OLAPPropertyGroupCount(string strDBKey, string strDimension, [In] string strCube = "");
        string OLAPRoot(string strDBKey, string strDimension, int n, [In] string strCube = "");
        object OLAPRootCount(string strDBKey, string strDimension, [In] string strCube = "");
        object OLAPWeight(string strDBKey, string strDimension, string strParent, string strChild, [In] string strCube = "");
        string OLAPCurrentUser(string strDBKey);
        string OLAPMemberType(string strDBKey, string strDimension, string strMember, [In] string strCube = "");
        /// <summary>
        /// strCube comes fifth here, after the dimension, alias group and iMemberIndex, and the
        /// slots stop at K25. That gives 5 + 25 = 30 parameters, matching OLAPWriteMemberToCube's 4
        /// + 26.
        /// </summary>
        string OLAPWriteAliasToCube(string strDBKey, string strDimension, string strAliasGroup, int iMemberIndex, string strCube, string K1,
            [In] string K2 = "", [In] string K3 = "", [In] string K4 = "", [In] string K5 = "",
            [In] string K6 = "", [In] string K7 = "", [In] string K8 = "", [In] string K9 = "",
            [In] string K10 = "", [In] string K11 = "", [In] string K12 = "", [In] string K13 = "",
            [In] string K14 = "", [In] string K15 = "", [In] string K16 = "", [In] string K17 = "",
            [In] string K18 = "", [In] string K19 = "", [In] string K20 = "", [In] string K21 = "",
            [In] string K22 = "", [In] string K23 = "", [In] string K24 = "", [In] string K25 = "");
        /// <summary>
        /// Has no alias-group parameter, so it has room for one more slot than
        /// OLAPWriteAliasToCube, up to K26.
        /// </summary>
        string OLAPWriteMemberToCube(string strDBKey, string strDimension, int iMemberIndex, string strCube, string K1,
            [In] string K2 = "", [In] string K3 = "", [In] string K4 = "", [In] string K5 = "",
            [In] string K6 = "", [In] string K7 = "", [In] string K8 = "", [In] string K9 = "",
            [In] string K10 = "", [In] string K11 = "", [In] string K12 = "", [In] string K13 = "",
            [In] string K14 = "", [In] string K15 = "", [In] string K16 = "", [In] string K17 = "",
            [In] string K18 = "", [In] string K19 = "", [In] string K20 = "", [In] string K21 = "",
            [In] string K22 = "", [In] string K23 = "", [In] string K24 = "", [In] string K25 = "",
            [In] string K26 = "");
        /// <summary>
        /// Mem1 and Mem2orVal are both required, so at least two slots must be supplied. Mem3orVal
        /// to Mem28orVal default to "", for 30 parameters in all.
        /// </summary>
        object OLAPWrite(string strDBKey, string strCube, string Mem1,
            string Mem2orVal, [In] string Mem3orVal = "", [In] string Mem4orVal = "",
            [In] string Mem5orVal = "", [In] string Mem6orVal = "", [In] string Mem7orVal = "",
            [In] string Mem8orVal = "", [In] string Mem9orVal = "", [In] string Mem10orVal = "",
            [In] string Mem11orVal = "", [In] string Mem12orVal = "", [In] string Mem13orVal = "",
            [In] string Mem14orVal = "", [In] string Mem15orVal = "", [In] string Mem16orVal = "",
            [In] string Mem17orVal = "", [In] string Mem18orVal = "", [In] string Mem19orVal = "",
            [In] string Mem20orVal = "", [In] string Mem21orVal = "", [In] string Mem22orVal = "",
            [In] string Mem23orVal = "", [In] string Mem24orVal = "", [In] string Mem25orVal = "",
            [In] string Mem26orVal = "", [In] string Mem27orVal = "", [In] string Mem28orVal = "");
        /// <summary>
        /// Returns a Database object for a strDBKey, giving managed callers the object itself
        /// rather than only the string and VARIANT results of the other members.
        /// </summary>
        Database OLAPGetConnection(string strDBKey);
        /// <summary>
        /// Takes Excel Worksheet and Range objects directly, so callers must pass live Excel
        /// objects. OLAPDrillThrough below takes the point as object saPoint instead of a source
        /// sheet and cell, and otherwise has the same parameters.
        /// </summary>
        void OLAPDrillThroughCell(string strDBKey, string strCube, Microsoft.Office.Interop.Excel.Worksheet wsSourceSheet,
            Microsoft.Office.Interop.Excel.Range rPoint, bool bToRelational, bool bExpress, bool bShowSummedRelValues,
            object saDisplayOrder, Microsoft.Office.Interop.Excel.Worksheet wsTargetSheet);
        void OLAPDrillThrough(string strDBKey, string strCube, object saPoint, bool bToRelational,
            bool bExpress, bool bShowSummedRelValues, object saDisplayOrder, Microsoft.Office.Interop.Excel.Worksheet wsTargetSheet);
        /// <summary>
        /// Unlike most members, takes no strDBKey or strCube, only a sheet, a parent range and the
        /// bCollapse flag.
        /// </summary>
        void OLAPDrillDownInLine(Microsoft.Office.Interop.Excel.Worksheet wsSourceSheet, Microsoft.Office.Interop.Excel.Range rParent, bool bCollapse);
        /// <summary>
        /// Also takes no strDBKey. rOtherRow is marked In and Optional with no default value, and
        /// dValue is a double, unlike the string slots used by the write functions.
        /// </summary>
        void OLAPSpread(Microsoft.Office.Interop.Excel.Range rTarget, double dValue, int iSpreadType, [In, Optional] Microsoft.Office.Interop.Excel.Range rOtherRow);
        /// <summary>
        /// coordinate is object, so it can arrive as any VARIANT, while securityPrincipal is a
        /// plain string.
        /// </summary>
        string OLAPFactSecurityPrivileges(string strDBKey, string strCube, string securityPrincipal, object coordinate);
        /// <summary>
        /// Takes no arguments, so unlike most members it is called without a strDBKey.
        /// </summary>
        Settings OLAPGetSettings();
    }
}

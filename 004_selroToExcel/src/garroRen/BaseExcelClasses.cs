/*
 * Shared types for the Excel layer: slice kinds, parameter passing kinds, a border description
 * made of color index, weight and line style, and a two-value spread mode.
 */
using System;
using selroTo.Excel.garroRen;
using Excel = Microsoft.Office.Interop.Excel;

namespace selroTo.Excel.garroRen
{
    /// <summary>
    /// Type of Excel Slice [Pivot | Table | ReadWrite]
    /// </summary>
    public enum SliceType { Pivot, Table, ReadWrite }
    public enum ParamType { Value, Reference, SharedRef }
    public struct xlBorderInfo
    {
        public int ColorIndex;
        public Microsoft.Office.Interop.Excel.XlBorderWeight BorderWeight;
        public Microsoft.Office.Interop.Excel.XlLineStyle LineStyle;
    }
    public enum SpreadType : int { Evenly = 0, OtherRow = 1 };
}

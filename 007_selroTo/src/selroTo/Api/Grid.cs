/*
 * Two-dimensional view over one cube, whose Size gives top-level row and column counts. Header
 * members and fact values are read through IndexRange windows. Cells can expand rows or columns,
 * constraint strings can be validated, the layout can be saved under a slice name, and Free is
 * called when done.
 */
namespace selroTo.Api
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// Summary description for IGrid.
    /// </summary>
    public interface Grid: Meta, INotifyObject
    {
        Cube Cube { get; }

        GridMetrics Size { get; }

        void Free();

        GridDimension[] ColumnDimensionMembers(IndexRange indexRange);

        GridDimension[] RowDimensionMembers(IndexRange indexRange);

        void Save(String sliceName);

        /// <summary>
        /// Both expand methods take the cell as column index then row index, and each returns an
        /// int.
        /// </summary>
        int ExpandRows(int columnIndex, int rowIndex);

        int ExpandColumns(int columnIndex, int rowIndex);

        ValidationStatus ValidateRowConstraints(String rowConstraints);

        ValidationStatus ValidateColumnConstraints(String columnConstraints);

        /// <summary>
        /// IndexRange bounds are first and last index, so startIndex 0 with stopIndex 9 spans ten
        /// columns.
        /// </summary>
        FactData[] ReadData(IndexRange columnIndexRange, IndexRange rowIndexRange);
    }
}

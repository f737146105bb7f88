/*
 * Writes the result table from the base helper into an Excel worksheet starting at A1, with a
 * caption row followed by one row per data row, leaving out the last result column. Values are
 * first collected into 2D arrays, so each block goes to its range in a single Value2 assignment.
 * Screen updating is suspended while this runs.
 */
using System;
using System.Data;
using selroTo.ReportingObjects;
using selroTo.Api;


namespace selroTo.Excel.garroRen
{
    using Excel = Microsoft.Office.Interop.Excel;

    public class ExcelDrillThrough : DrillThroughHelper
    {
        public ExcelDrillThrough(Cube cCube, Coordinate fdpPoint) : base(cCube, fdpPoint)
        {
        }

        public void Render(Excel.Worksheet wsSheet)
        {
            Excel.Range rangeTarget = wsSheet.Cells[1, 1] as Excel.Range;
            // The last result column is never written; with 5 result columns, iColumns is 4.
            int iColumns = Result.Columns.Count - 1;

            bool bScreenUpdating = wsSheet.Application.ScreenUpdating;
            // The original setting is saved and restored in finally, even if a range write throws.
            wsSheet.Application.ScreenUpdating = false;

            try
            {
                //Rendern Sie den Titel
                object[,] oTitel = new object[1, iColumns];
                for (int i = 0; i < iColumns; i++)
                {
                    oTitel[0, i] = Result.Columns[i].Caption;
                }
                rangeTarget.Resize[1, iColumns].Value2 = oTitel;

                //Daten in ein arbeitsfähiges Format umwandeln
                object[,] oDaten = new object[Result.Rows.Count, iColumns];
                DataRow[] drSelection = Result.Select();
                for (int i = 0; i < Result.Rows.Count; i++)
                {
                    object[] oRow = drSelection[i].ItemArray;
                    for (int j = 0; j < iColumns; j++)
                    {
                        // FactValueSorted cells are unwrapped to their Value so Excel receives a
                        // plain value.
                        if (oRow[j] is FactValueSorted)
                        {
                            oDaten[i, j] = ((FactValueSorted)oRow[j]).Value;
                        }
                        else
                        {
                            oDaten[i, j] = oRow[j];
                        }
                    }
                }

                rangeTarget.Offset[1, 0].Resize[Result.Rows.Count, Result.Columns.Count - 1].Value2 = oDaten;

                //Layout
                wsSheet.Columns.AutoFit();
                // Resize[2, ...] makes both the caption row and the first data row bold, while
                // only the caption row is italic.
                rangeTarget.Resize[2, iColumns].Font.Bold = true;
                rangeTarget.Resize[1, iColumns].Font.Italic = true;
                // Selecting row 3 makes FreezePanes keep rows 1 and 2 fixed while scrolling.
                rangeTarget.Offset[2, iColumns].EntireRow.Select();

                wsSheet.Application.ActiveWindow.FreezePanes = true;
            }
            finally
            {
                wsSheet.Application.ScreenUpdating = bScreenUpdating;
            }
        }
    }
 
}

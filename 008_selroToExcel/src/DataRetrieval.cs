/*
 * Thin static wrappers over Cube reads. A table read passes the TableDimension array to
 * TableReadData, and a single read turns a string fact point into a coordinate through
 * CoordinatesHelper before reading it.
 */
using System.Windows.Forms;

using selroTo.Api;


namespace selroTo.Excel
{
    /// <summary>
    /// Summary description for DataRetrieval.
    /// </summary>
    public class DataRetrieval
    {

       public DataRetrieval()
        {
        }

        public static FactData[] TableReadFromCube(Cube c, TableDimension[] aTableDims)
        {
            FactData[] f = c.TableReadData(aTableDims);
            return f;
        }

        public static FactValue ReadFromCube(Cube c, string[] FactPoint)
        {
            return c.Read(CoordinatesHelper.CreateCoordinate(c, FactPoint));

        }

    }
}

/*
 * Pairs a worksheet cell's key with a cube coordinate built from a fact point, so a cell position
 * can be tied to the cube value it shows.
 */
#region using
using System.Windows.Forms;
using System.Xml.Serialization;
using Interop = selroTo.Api;
using selroTo.Api;
#endregion

namespace selroTo.Excel {
	public class CellPoint {
		#region membervariables
		selroTo.Api.Coordinate m_FactDataPoint;
		int m_nKey;		
		#endregion

		#region construction
		public CellPoint(int iCellRow,int iCellColumn,string[] aFactPoint,Cube c) {
			m_nKey = CalcKey(iCellRow,iCellColumn);
			m_FactDataPoint = c.CreateCoordinate(aFactPoint, true);
		}
		public CellPoint(int nKey) {
			m_nKey = nKey;
		}
		#endregion


		#region properties
		public int Key {
			get { return m_nKey; }
		}
		#endregion

		#region methods
		/// <summary>
		/// Gives a row-major key from a one-based row and column, with 256 columns per row. Row 2,
		/// column 3 gives 256 + 2 = 258, and row 1, column 1 gives 0.
		/// </summary>
		static public int CalcKey(int nRow, int nColumn) {
			return ((nRow - 1) * 256) + nColumn - 1;
		}
		#endregion
		#region properties
		public selroTo.Api.Coordinate Coordinate {
			get {
				return m_FactDataPoint;
			}
		}

		#endregion
	}
}//cyleNia

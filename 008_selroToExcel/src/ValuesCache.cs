/*
 * ValuesCache maps cell positions to FactValue objects through CellPoint keys, so the first value
 * stored for a key stays until cleared.
 */
namespace selroTo.Excel
{
	using System.Collections;
	using Api;
	using Excel = Microsoft.Office.Interop.Excel;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class ValuesCache
	{
		private Hashtable m_htValues;

		public ValuesCache()
		{
			m_htValues = new Hashtable();
		}

		public FactValue GetCachedValueByRange(int iRangeRow, int iRangeColumn)
		{
			FactValue c = null;
			// An empty table returns null without computing a key.
			if (m_htValues.Count != 0)
				c = (FactValue) m_htValues[CellPoint.CalcKey(iRangeRow, iRangeColumn)];
			return c;
		}

		public void ClearCachedValueByRange(int iRangeRow, int iRangeColumn)
		{
			if (m_htValues.Contains(CellPoint.CalcKey(iRangeRow, iRangeColumn)))
				m_htValues.Remove(CellPoint.CalcKey(iRangeRow, iRangeColumn));
		}

		public void Clear()
		{
			m_htValues.Clear();
		}

		/// <summary>
		/// An existing key keeps its old value and gives false, so callers can detect duplicates.
		/// </summary>
		public bool AddValue(CellPoint cp, FactValue fv)
		{
			if (m_htValues.ContainsKey(cp.Key))
				return false;

			m_htValues.Add(cp.Key, fv);
			return true;
		}

		public int Count
		{
			get
			{
				return m_htValues.Count;
			}
		}
	}
}

/*
 * Holds the cells for one dimension of the header tree. Add inserts a node's ancestors recursively
 * before the node, so parents precede children in the list. Each cell is recorded in this row's
 * table and in a cache shared by every row of the tree. When the row is not in table mode, an
 * expanded top node that is not last also gets a fictive cell after it. Lookups by level or
 * relative index scan the list.
 */
using System.Collections;

namespace selroTo.ReportingObjects
{
	public class HeaderRow
	{
		/// <summary>
		/// Cells in insertion order, including fictive cells, which are not placed in m_htCells.
		/// </summary>
		ArrayList m_aCells = new ArrayList();
		ArrayList m_aOnTopCells = new ArrayList();
		Hashtable m_htCells = new Hashtable();
		/// <summary>
		/// Shared by all rows of one tree; Hashtable.Add throws if another row already cached the
		/// same node.
		/// </summary>
		Hashtable m_htCellsCache;
		/// <summary>
		/// -1 means not computed; once set, cells added later do not update it.
		/// </summary>
		int m_nMaxLocalLevel = -1;
		ReportDimension m_Dim;
		bool m_bTable;
		Header m_Header;

		internal HeaderRow(Hashtable cache, ReportDimension dim, bool bTable,
			Header h)
		{
			m_Header = h;
			m_htCellsCache = cache;
			m_Dim = dim;
			m_bTable = bTable;
		}

		public int MaxLocalLevel
		{
			get
			{
				if (m_nMaxLocalLevel == -1)
					CalcMaxLocalLevel();

				return m_nMaxLocalLevel;
			}
		}

		private void CalcMaxLocalLevel()
		{
			foreach (HeaderCell cell in m_aCells)
			{
				if (cell.LocalLevel > m_nMaxLocalLevel)
					m_nMaxLocalLevel = cell.LocalLevel;
			}
		}

		internal HeaderCell this[NodeBase nbIndex]
		{
			get
			{
				return (HeaderCell)m_htCells[nbIndex];
			}
		}

		public ReportDimension Dimension
		{
			get{return m_Dim;}
		}

		internal Header Header
		{
			get{return m_Header;}
		}

		internal HeaderCell Add(NodeBase node, int nRelativeIndex, bool bTop,
			bool bLast)
		{
			// Re-adding returns the existing cell, so a shared ancestor gets one cell and keeps
			// the relative index of its first insertion.
			if (m_htCells.ContainsKey(node))
				return (HeaderCell)m_htCells[node];

			HeaderCell parent = null;
			if (node.Parent != null)
				parent = Add(node.Parent, nRelativeIndex, false, bLast);

			HeaderCell nb = new HeaderCell(node, nRelativeIndex, this, bTop);

			m_htCellsCache.Add(node, nb);
			m_htCells.Add(node, nb);
			m_aCells.Add(nb);

			if (parent != null)
				parent.AddChild(nb);

			if (bTop)
				m_aOnTopCells.Add(nb);

			if (!m_bTable)
			{
				if (bTop && node.Expanded && !bLast)
				{
					HeaderCell fictive = new HeaderCell(nb);
					m_aCells.Add(fictive);

					if (parent != null)
						parent.AddChild(fictive);
				}
			}

			return nb;
		}

		public ArrayList GetCellsByLevel(int nLevel)
		{
			ArrayList aCells = new ArrayList();

			foreach (HeaderCell cell in m_aCells)
			{
				if (cell.LocalLevel == nLevel)
					aCells.Add(cell);
			}

			return aCells;
		}

		public ArrayList GetByRelativeIndex(int nIndex)
		{
			ArrayList aCells = new ArrayList();

			foreach (HeaderCell cell in m_aCells)
			{
				if (cell.RelativeIndex == nIndex)
					aCells.Add(cell);
			}

			return aCells;
		}

		public ArrayList GetOnTopCells()
		{
			// Returns a copy, so callers cannot change the row's list.
			return new ArrayList(m_aOnTopCells);
		}
	}
}

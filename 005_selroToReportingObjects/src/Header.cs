/*
 * Builds and maintains a chain of ReportDimensionChain links, one for each dimension not
 * positioned on Page or None, and exposes the header's width and a per-column lookup of the node
 * each dimension has at that column. Update rebuilds the chain in dimension order, sets First and
 * Last, computes the ranges and notifies the attached segments. AttachSegment turns on grid mode.
 * In grid mode the grid methods handle the first link's top range, then only the children of each
 * later link's top range. MakeHeaderTree turns a column span into one HeaderRow per link and links
 * cells across rows. Width is cached until InvalidateWidth clears it.
 */
using System;
using System.Collections;

namespace selroTo.ReportingObjects
{
	/// <summary>
	/// Represents header of a report.
	/// </summary>
	public class Header
	{
		/// <summary>
		/// Dimensions kept from the constructor argument; Update builds the chain links from these
		/// in list order.
		/// </summary>
		private ReportDimensions m_Dims;
		/// <summary>
		/// Head of the chain, whose First and Last point at head and tail; it stays null until
		/// Update sees at least one dimension.
		/// </summary>
		private ReportDimensionChain m_Chain;
		/// <summary>
		/// Width of the last link, reused while m_bWidthValid is true; rebuilds, grid application
		/// and segment detachment clear that flag.
		/// </summary>
		private long m_lWidth;
		private bool m_bWidthValid;
		private bool m_bEmpty;
		/// <summary>
		/// Set by the first AttachSegment and cleared by DetachSegments; m_aSegments is non-null
		/// exactly while this is true.
		/// </summary>
		private bool m_bGridsAttached;
		private ArrayList m_aSegments;
		/// <summary>
		/// Grids stored while the header has no dimensions; UpdateGrids and DropGrids use this list
		/// instead of the chain.
		/// </summary>
		private ArrayList m_aEmptyHeaderGrids;

		/// <summary>
		/// Skips Page and None dimensions, so an argument holding only those leaves the header
		/// empty.
		/// </summary>
		public Header(ReportDimensions aDims)
		{
			m_Dims = new ReportDimensions();
			foreach (ReportDimension rd in aDims)
			{
				if (rd.Position == ReportDimensionType.Page ||
					rd.Position == ReportDimensionType.None)
					continue;

				m_Dims.Add(rd);
			}

			Update();
		}

		internal ReportDimensionChain Chain
		{
			get{return m_Chain;}
		}

		public bool IsHierView
		{
			get{return true;}
		}

		/// <summary>
		/// Determines wheter any grid is attached to this header.
		/// </summary>
		public bool IsGridAttached
		{
			get{return m_bGridsAttached;}
		}

		/// <summary>
		/// Determines whether no dimension has been placed on this header.
		/// </summary>
		public bool IsEmpty
		{
			get{return m_bEmpty;}
		}

		public ReportDimensions Dimensions
		{
			get{return m_Dims;}
		}

		/// <summary>
		/// The last link fills the table with dimension Id to node pairs, walking back to the first
		/// link; an index at or past Width gives null, so an empty header returns null for every
		/// non-negative index.
		/// </summary>
		public Hashtable this[int index]
		{
			get
			{
				if (index >= Width)
					return null;

				Hashtable aDims = new Hashtable();
				m_Chain.Last.THX(index, aDims);

				return aDims;
			}
		}

		/// <summary>
		/// Determines width of header.
		/// </summary>
		public int Width
		{
			get
			{
				if (m_bEmpty)
					return 0;

				if (!m_bWidthValid)
				{
					m_lWidth = m_Chain.Last.Width;
					m_bWidthValid = true;
				}

				// An oversized header reports 0 columns, e.g. a last-link width of 3,000,000,000
				// does not fit in int and yields 0.
				if (IsOversized)
					return 0;

				return (int)m_lWidth;
			}
		}

		/// <summary>
		/// Determines whether width of the header is more than int.
		/// </summary>
		public bool IsOversized
		{
			get
			{
				if (IsEmpty)
					return false;

				// Reads the last link's width directly rather than the cached value.
				return m_Chain.Last.Width > int.MaxValue;
			}
		}

		public void UpdateGrids()
		{
			if (!IsGridAttached)
				return;

			if (IsEmpty)
			{
				if (m_aEmptyHeaderGrids != null)
				{
					foreach (Grid g in m_aEmptyHeaderGrids)
					{
						g.Rebuild();
					}
				}
			}
			else
			{
				// The first link updates its whole top range; later links update only their top
				// range's children.
				m_Chain.TopRange.UpdateGrids();

				ReportDimensionChain rdChain = m_Chain.Next;
				while (rdChain != null)
				{
					rdChain.TopRange.UpdateGridsInChildren();
					rdChain = rdChain.Next;
				}
			}
		}

		public void ApplyGrids()
		{
			if (!IsGridAttached || IsEmpty)
				return;

			// Resetting and invalidating first makes the next Width read use the freshly applied
			// grids; the last link's top-range GIC is frozen only after every link has applied.
			ClearGICs();
			InvalidateWidth();

			m_Chain.TopRange.ApplyGrids();

			ReportDimensionChain rdChain = m_Chain.Next;
			while (rdChain != null)
			{
				rdChain.TopRange.ApplyGridsInChildren();
				rdChain = rdChain.Next;
			}

			m_Chain.Last.TopRange.GIC.Freeze();
		}

		internal ChainRange GetTopRange()
		{
			if (IsEmpty)
				return null;

			return m_Chain.TopRange;
		}

		internal void AddGridForEmpty(Grid grid)
		{
			if (IsEmpty)
			{
				if (m_aEmptyHeaderGrids == null)
					m_aEmptyHeaderGrids = new ArrayList();

				m_aEmptyHeaderGrids.Add(grid);
			}
		}

		internal void CreateContraryGrids(Segment source, RangeBase rOriginal,
			GridParams gparams, Header hContr)
		{
			// With no dimensions the grid stays on this header; otherwise one grid over this
			// header's top range is offered to hContr, whose AddGridForEmpty keeps it only if
			// hContr is empty.
			if (IsEmpty)
			{
				// IsEmpty=true if there is no dimension on header.
				Grid g = new Grid(source, rOriginal, GetTopRange(), gparams);
				AddGridForEmpty(g);
				return;
			}

			Grid newGrid = new Grid(source, rOriginal, GetTopRange(), gparams);
			hContr.AddGridForEmpty(newGrid);

			ReportDimensionChain rdChain = m_Chain;

			while (rdChain != null)
			{
				rdChain.TopRange.CreateContraryGridsInChildren(source,
					rOriginal, gparams, hContr);

				rdChain = rdChain.Next;
			}
		}

		internal void ProcessChildrenForGrids(GridParams gparams)
		{
			ReportDimensionChain rdChain = m_Chain;

			while (rdChain != null)
			{
				rdChain.TopRange.ProcessChildrenForGrids(gparams);
				rdChain = rdChain.Next;
			}
		}

		/// <summary>
		/// Resets the last link's top-range GIC to that range's internal capacity, cast to int; it
		/// does nothing while no chain has been built.
		/// </summary>
		internal void ClearGICs()
		{
			if (m_Chain != null)
				m_Chain.Last.TopRange.GIC.Reset((int)m_Chain.Last.TopRange.InternalCapacity);
		}

		internal void DoGrid(MemberNode node)
		{
			if (m_bGridsAttached)
			{
				// AttachSegment rejects duplicates, so each segment is called once.
				foreach (Segment s in m_aSegments)
				{
					s.OnDoGrid(this, node);
				}
			}
		}

		internal void AttachSegment(Segment seg)
		{
			if (!m_bGridsAttached)
			{
				m_aSegments = new ArrayList();
				m_bGridsAttached = true;
			}

			if (!m_aSegments.Contains(seg))
				m_aSegments.Add(seg);
		}

		internal void DetachSegments()
		{
			if (m_bGridsAttached)
			{
				m_aSegments = null;
				m_bGridsAttached = false;

				InvalidateWidth();
				// Runs after the segments are dropped, so the width is recomputed without grids.
				DropGrids();
			}
		}

		internal void DropGrids()
		{
			if (IsEmpty)
			{
				if (m_aEmptyHeaderGrids != null)
				{
					m_aEmptyHeaderGrids.Clear();
				}
			}
			else
			{
				// Unlike UpdateGrids, the child loop starts at the first link, so its top range
				// drops both its own grids and its children's.
				m_Chain.TopRange.DropGrids();

				ReportDimensionChain rdChain = m_Chain;
				while (rdChain != null)
				{
					rdChain.TopRange.DropGridsInChildren();
					rdChain = rdChain.Next;
				}
			}
		}

		public void FullExpand()
		{
			if (IsEmpty)
				return;

			ReportDimensionChain rdChain = m_Chain;
			while (rdChain != null)
			{
				rdChain.TopRange.FullExpand();
				rdChain = rdChain.Next;
			}
		}

		public void FullCollapse()
		{
			// Collapsing rebuilds the chain, and CalcRanges then creates new top ranges.
			Update();
		}

		public ArrayList MakeHeaderTree(int nStartIndex, int nEndIndex)
		{
			// An equal start and end widen to one column, e.g. (4,4) becomes (4,5).
			if (nStartIndex == nEndIndex) nEndIndex++;
			return IntMakeHTreeTable(nStartIndex, nEndIndex);
		}

		private ArrayList IntMakeHTreeTable(int nStartIndex, int nEndIndex)
		{
			if (nStartIndex >= Width)
				return null;

			// The end is clamped to Width; a start at or past Width returns null instead.
			if (nEndIndex > Width)
				nEndIndex = Width;

			ArrayList aIndexes = new ArrayList();

			int i;
			for (i = nStartIndex; i < nEndIndex; i++)
			{
				aIndexes.Add(this[i]);
			}

			ArrayList aRows = new ArrayList();
			ReportDimensionChain current = m_Chain.First;
			Hashtable htCache = new Hashtable();

			// IsHierView is always true, so rows are built with bTable false and may add fictive
			// cells.
			HeaderRow hr = new HeaderRow(htCache, m_Chain.First.Dimension,
				!IsHierView, this);

			HeaderRow before = hr;
			do
			{
				aRows.Add(before);

				NodeBase nb = null;
				ArrayList nbs = new ArrayList();
				ArrayList indexes = new ArrayList();

				// Adjacent columns whose nodes compare equal merge: the later column's table gets
				// the earlier node and is not added again. For example, nodes A,A,B at columns
				// 0..2 add A at 0 and B at 2.
				for (int k = 0; k < aIndexes.Count; k++)
				{
					Hashtable dims = (Hashtable)aIndexes[k];

					if (dims == null)
						break;

					NodeBase node = (NodeBase)dims[current.Dimension.Id];

					if (node.Compare(nb))
					{
						node = nb;
						Hashtable dimsBefore = (Hashtable)aIndexes[k - 1];
						dims[current.Dimension.Id] = dimsBefore[current.Dimension.Id];
					}
					else
					{
						nbs.Add(node);
						indexes.Add(k);
					}

					nb = node;
				}

				for (int k = 0; k < nbs.Count; k++)
				{
					NodeBase node = (NodeBase)nbs[k];
					// bLast marks the row's final distinct node so that no fictive cell follows
					// it.
					before.Add(node, (int)indexes[k], true, k == nbs.Count - 1);
				}

				current = current.Next;

				if (current != null)
					before = new HeaderRow(htCache, current.Dimension, !IsHierView, this);

			} while (current != null);

			// For each column, links the cell in each lower row to the matching cell in the row
			// above. The walk stops once LinkToParent reports a link that already exists, because
			// the rest of that path was linked for an earlier column.
			for (int l = 0; l < aIndexes.Count; l++)
			{
				current = m_Chain.Last;
				int r = aRows.Count - 1;

				while (!current.IsFirst)
				{
					before = (HeaderRow)aRows[r];
					HeaderRow after = (HeaderRow)aRows[r - 1];

					Hashtable dims = (Hashtable)aIndexes[l];

					HeaderCell hcBefore = before[(NodeBase)dims[current.Dimension.Id]];
					HeaderCell hcAfter = after[(NodeBase)dims[current.Prev.Dimension.Id]];

					if (!hcBefore.LinkToParent(hcAfter))
						break;

					r--;
					current = current.Prev;
				}
			}

			return aRows;
		}

		/// <summary>
		/// Recalculates indexation. Call this method after indexation was changed!
		/// </summary>
		public void Update()
		{
			// An empty header keeps its previous chain and does not notify segments.
			if (m_Dims.Count == 0)
			{
				m_bEmpty = true;
				return;
			}

			m_bEmpty = false;
			InvalidateWidth();
			ReportDimensionChain prev = null;
			ReportDimensionChain cur;
			m_Chain = null;

			// Links the nodes into a doubly linked list; when the loop ends, prev is the tail.
			foreach (ReportDimension rd in m_Dims)
			{
				cur = prev;
				prev = new ReportDimensionChain(this);

				if (cur != null)
				{
					prev.Prev = cur;
					cur.Next = prev;
				}

				if (m_Chain == null)
					m_Chain = prev;

				prev.Dimension = rd;
			}

			if (m_Chain != null)
			{
				// First and Last propagate forward through Next, so they are set only after every
				// link exists; CalcRanges then needs them to tell the first and last links apart.
				m_Chain.First = m_Chain;
				m_Chain.Last = prev;
				m_Chain.CalcRanges();
			}

			if (m_bGridsAttached)
			{
				foreach (Segment seg in m_aSegments)
				{
					seg.OnUpdateHeader(this);
				}
			}
		}

		internal void InvalidateWidth()
		{
			m_bWidthValid = false;
		}

		public delegate void UpdateHeaderHandler();
	}
}

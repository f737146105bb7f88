/*
 * Represents one link per header dimension in a doubly linked list; each link holds its dimension
 * and a ChainRange top range, and all links share First and Last. CalcRanges runs from head to
 * tail, building each top range from the previous link's width. Width is the top range's capacity,
 * less the GIC width delta while grids are attached. THX fills a dimension Id table from this link
 * back to the first, converting the index at each step.
 */
using System.Collections;

namespace selroTo.ReportingObjects
{
	internal class ReportDimensionChain
	{
		private ReportDimensionChain m_Next;
		private ReportDimensionChain m_Prev;
		private ReportDimensionChain m_First;
		private ReportDimensionChain m_Last;
		private ReportDimension m_Dim;
		private ChainRange m_TopRange;
		private Header m_Header;

		internal ReportDimensionChain(Header h)
		{
			m_Header = h;
		}

		public bool IsGridAttached
		{
			get{return m_Header.IsGridAttached;}
		}

		public ChainRange TopRange
		{
			get{return m_TopRange;}
		}

		public long Width
		{
			get
			{
				if (IsGridAttached)
				{
					return CalcGridWidth();
				}
				return m_TopRange.InternalCapacity;
			}
		}

		public Header Header
		{
			get{return m_Header;}
		}

		public bool IsLast
		{
			get{return this == Last;}
		}

		public bool IsFirst
		{
			get{return this == First;}
		}

		public ReportDimension Dimension
		{
			get{return m_Dim;}
			set{m_Dim = value;}
		}

		public ReportDimensionChain Next
		{
			get{return m_Next;}
			set{m_Next = value;}
		}

		public ReportDimensionChain Prev
		{
			get{return m_Prev;}
			set{m_Prev = value;}
		}

		public ReportDimensionChain First
		{
			get{return m_First;}
			// Assignment propagates forward through Next, so setting it on the head updates every
			// link, while setting it on a middle link updates only that link and the ones after
			// it.
			set
			{
				m_First = value;

				if (m_Next != null)
					m_Next.First = value;
			}
		}

		public ReportDimensionChain Last
		{
			get{return m_Last;}

			set
			{
				m_Last = value;

				if (m_Next != null)
					m_Next.Last = value;
			}
		}

		public long CalcGridWidth()
		{
			return m_TopRange.InternalCapacity - m_TopRange.GIC.GetWidthDelta();
		}

		public void CalcRanges()
		{
			// The first link uses 1 and every other link uses the previous link's width, so ranges
			// must be built from head to tail.
			long lPf = IsFirst ? 1 : m_Prev.Width;
			m_TopRange = new ChainRange(this, null, 0, lPf);
			if (!IsLast)
				m_Next.CalcRanges();
		}

		public void THX(int nIndex, Hashtable htPairs)
		{
			// Only the last link corrects the index through its GIC, and only while grids are
			// attached.
			if (IsGridAttached && IsLast)
			{
				nIndex = TopRange.GIC.Correct(nIndex);
			}
			if (!IsFirst)
			{
				Prev.THX(IndexToUpper(nIndex), htPairs);
			}
			htPairs[m_Dim.Id] = m_TopRange[nIndex];
		}

		internal int IndexToUpper(int nIndex)
		{
			// Integer division, e.g. a prepared index of 7 with 3 members maps to 2 in the
			// previous link.
			return (int)m_TopRange.PrepareIndex(nIndex) / m_TopRange.MemberCount;
		}
	}
}

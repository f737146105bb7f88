/*
 * Holds the index arithmetic shared by chain top ranges and nodes. Each range has an upper index,
 * an absolute lower index, a capacity and a covered count, and keeps its registered child ranges.
 * Trap resolves a lower index by descending into the child whose span contains it, or else turns
 * it into a member position. OnChildUpdated and OnParentUpdated keep capacities and offsets
 * consistent after a change, while OnSpin and OnUnspin rebase a detached subtree. Ranges also
 * carry grid lists and build visibility masks that feed the last chain's index corrector.
 */
using System.Collections;
using System.Text;
using selroTo.Api;
using System.Collections.Generic;

namespace selroTo.ReportingObjects
{

	public abstract class RangeBase
	{
		protected ArrayList m_aGrids;

		#region Range item

		internal ReportDimensionChain m_Chain;
		// Индекс верхней границы. Идентификатор верхней ячейки.
		protected long m_lUpperIndex;
		// абсолютный индекс нижней границы.
		protected long m_lAbsoluteLowerIndex;
		protected RangeBase m_ParentRange;
		/// <summary>
		/// Child ranges added by RegisterChild, which nodes call on expand. Trap sorts this list in
		/// place by upper index.
		/// </summary>
		protected ArrayList m_aChildRanges;
		// Размерность (размер полной области).
		protected long m_lCapacity;
		// Полностью заполнено: m_lCovered==m_lCapacity.
		protected long m_lCovered;

		#endregion

		#region Change

		internal RangeBase(ReportDimensionChain chain, RangeBase parent, long lUpperIndex, long lLowerIndex, IList<CubeMember> aMembers)
		{
			m_Chain = chain;
			m_ParentRange = parent;

			m_lUpperIndex = lUpperIndex;
			m_lAbsoluteLowerIndex = lLowerIndex;

			m_aMembers = aMembers;
			m_aGrids = null;
		}

		internal int MemberCount
		{
			get { return m_aMembers.Count; }
		}

		#endregion

		#region Chains

		internal ReportDimensionChain Chain
		{
			get { return m_Chain; }
		}

		#endregion

		#region Delta

		public long InternalCapacity
		{
			get { return m_lCapacity; }
		}

		public long InternalCovered
		{
			get { return m_lCovered; }
		}

		public long InternalUpperIndex
		{
			get { return m_lUpperIndex; }
		}

		public long InternalLowerIndex
		{
			get { return m_lAbsoluteLowerIndex; }
		}

		public virtual long Delta
		{
			// Zero when a range is at its covered size and negative when it spans more; a node
			// with capacity 5 has Delta -4.
			get { return InternalCovered - InternalCapacity; }
		}


		private static Comparer c = new Comparer();

		private class Comparer : IComparer
		{
			public int Compare(object x, object y)
			{
				RangeBase xRange = x as RangeBase;
				RangeBase yRange = y as RangeBase;

				// Orders by upper index, with each index truncated to int.
				return (int)xRange.InternalUpperIndex - (int)yRange.InternalUpperIndex;
			}
		}

		#endregion

		#region Cell accessor

		public virtual NodeBase this[long lIndex]
		{
			get { return Trap(lIndex); }
		}

		#endregion

		protected IList<CubeMember> m_aMembers;

		#region Grid access

        internal ArrayList ChildRanges
        {
            get
            {
                return m_aChildRanges;
            }
        }

		internal virtual void ProcessChildrenForGrids(GridParams gparams)
		{
			if (m_aChildRanges != null)
			{
				// Only expanded children are visited; each calls DoGrid on itself and continues
				// down.
				for (int x = 0; x < m_aChildRanges.Count; x++)
				{
					MemberNode node = (MemberNode)m_aChildRanges[x];
					if (node.Expanded)
					{
						node.ProcessChildrenForGrids(gparams);
					}
				}
			}
		}

		internal void UpdateGrids()
		{
			foreach (Grid grid in m_aGrids)
			{
				grid.Rebuild();
			}

			UpdateGridsInChildren();
		}

		internal void UpdateGridsInChildren()
		{
			if (m_aChildRanges != null)
			{
				for (int x = 0; x < m_aChildRanges.Count; x++)
				{
					MemberNode m = (MemberNode)m_aChildRanges[x];
					if (m.Expanded)
					{
						m.UpdateGrids();
					}
				}
			}
		}

		internal void DropGrids()
		{
			m_aGrids.Clear();
		}

		internal void DropGridsInChildren()
		{
			if (m_aChildRanges != null)
			{
				for (int x = 0; x < m_aChildRanges.Count; x++)
				{
					MemberNode m = (MemberNode)m_aChildRanges[x];
					if (m.Expanded)
					{
						m.DropGrids();
					}
				}
			}
		}

		#endregion

		#region NodeBase

		/// <summary>
		/// ORs each attached grid's mask for the span onto an all-false array. baNodes supplies
		/// only the length, so with an empty grid list every bit is false.
		/// </summary>
		protected BitArray MakeCommonVisibleMask(int nOffest, BitArray baNodes)
		{
			ArrayList aMasks = new ArrayList();
			foreach (Grid grid in m_aGrids)
			{
				aMasks.Add(grid.GetVisibleMask(this, nOffest, baNodes.Length));
			}

			BitArray baCommon = new BitArray(baNodes.Length, false);
			foreach (BitArray baMask in aMasks)
			{
				baCommon = baCommon.Or(baMask);
			}

			return baCommon;
		}

		protected virtual int GetShift()
		{
			return 0;
		}

		protected BitArray GetEmptyBATop()
		{
			// The span skips the header row that GetShift reports: a node at lower index 10 with
			// capacity 5 in hierarchical view covers 11 up to but not including 15. A chain that
			// is not last descends with both bounds scaled by the next chain's member count.
			int nLowerStart = GetShift() + (int)m_lAbsoluteLowerIndex;
			int nLowerEnd = nLowerStart + (int)InternalCapacity - GetShift();

			if (!m_Chain.IsLast)
			{
				return m_Chain.Next.TopRange.GetEmptyBA(nLowerStart * m_Chain.Next.TopRange.Members.Count, nLowerEnd * m_Chain.Next.TopRange.Members.Count);
			}
			else
			{
				return new BitArray(nLowerEnd - nLowerStart, false);
			}
		}

		#endregion

		#region  Create contrary grids

		/// <summary>
		/// Finds the zero-based nOccurence-th position where a member Id equals strMemberName. A
		/// top range starts at nOffset and counts over repeated copies of its member list, moving
		/// to the next copy while copies remain within m_lCovered. Example: members [a, b, c] and
		/// offset 4 start in copy 1 at position 1. The first a found is in copy 2 at 0, giving 6,
		/// which is then converted to a lower index.
		/// </summary>
		internal virtual int GetNthOccurenceOfMember(string strMemberName, int nOccurence, bool bTopIsNode, int nOffset)
		{
			ArrayList ids = new ArrayList();
			foreach (Member x in m_aMembers)
			{
				ids.Add(x.Id);
			}

			// A node searches only its own children, from position 0.
			int nStart = this is MemberNode ? 0 : nOffset % m_aMembers.Count;
			int nRepititions = this is MemberNode ? 0 : nOffset / m_aMembers.Count;
			int nIndex = -1;
			do
			{
				nStart = ids.IndexOf(strMemberName, nStart);
				if (nStart != -1)
				{
					nIndex++;
					if (nIndex == nOccurence)
					{
						break;
					}

					nStart++;
				}
				else
				{
					// следующее повторение
					if (nRepititions + 1 < m_lCovered)
					{
						nRepititions++;
						nStart = 0;
					}
				}
			}
			while (nStart != -1);

			long lfp = nRepititions * m_aMembers.Count + nStart;
			long lbp = IndexConverter.ToLower(this, lfp);

			return (int)lbp;
		}

		internal void ApplyGrids()
		{
			// Combines this range's span over its grids and marks each visible bottom row in the
			// last chain's corrector, counted from the range's first bottom row. Expanded children
			// then repeat this for their own spans.
			BitArray baBack = GetEmptyBATop();
			baBack = MakeCommonVisibleMask((int)m_lAbsoluteLowerIndex, baBack);
			ChainRange.GridIndexCorrector GIC = m_Chain.Last.TopRange.GIC;
			long lLower = IndexConverter.ToFirstBottom(this, 0);
			for (int n = 0; n < baBack.Length; n++)
			{
				if (baBack.Get(n))
				{
					MemberNode.SetVisible((int)lLower + n, GIC);
				}
			}

			ApplyGridsInChildren();
		}

		internal void ApplyGridsInChildren()
		{
			if (m_aChildRanges != null)
			{
				for (int x = 0; x < m_aChildRanges.Count; x++)
				{
					MemberNode m = (MemberNode)m_aChildRanges[x];
					if (m.Expanded)
					{
						m.ApplyGrids();
					}
				}
			}
		}

		internal virtual void CreateContraryGridsInChildren(Segment seg, RangeBase rOriginal, GridParams gparams, Header hContr)
		{
			if (m_aChildRanges != null)
			{
				for (int x = 0; x < m_aChildRanges.Count; x++)
				{
					MemberNode node = (MemberNode)m_aChildRanges[x];
					node.CreateContraryGridsInChildren(seg, rOriginal, gparams, hContr);
				}
			}
		}


		#endregion

		#region Grid attachement processing

		internal void RemoveGrid(Grid grid)
		{
			m_aGrids.Remove(grid);
		}

		internal void AddGrid(Grid grid)
		{
			if (m_aGrids == null)
			{
				m_aGrids = new ArrayList();
			}

			m_aGrids.Add(grid);
		}

		/// <summary>
		/// Each chain adds one entry whose subset text lists every member Id joined by ';', with
		/// any ';' inside an Id doubled. The result is the product of member counts over this and
		/// later chains: 3 members followed by 4 give 12.
		/// </summary>
		internal int CollectColRowData(ArrayList aCRDs)
		{
			int nCollectedRowCount = m_aMembers.Count;

			ColumnRowDimension crd = new ColumnRowDimension();
			crd.dimensionName = m_Chain.Dimension.Id;
			crd.subsetName = ""; // не может быть датой, т.к. пользователь не может создать

			//Bug #9400. Треблуются двойные ;
			StringBuilder sb = new StringBuilder();
			for (int i = 0, n = m_aMembers.Count; i < n; i++)
			{
				if (i > 0)
				{
					sb.Append(';');
				}

				sb.Append(m_aMembers[i].Id.Replace(";", ";;"));
			}
			crd.subsetName = sb.ToString();

			aCRDs.Add(crd);

			if (!m_Chain.IsLast)
			{
				return nCollectedRowCount * m_Chain.Next.TopRange.CollectColRowData(aCRDs);
			}
			else
			{
				return nCollectedRowCount;
			}
		}

		#endregion

		public virtual long FullExpand()
		{
			long lBefore = m_lCapacity;

			// m_lCapacity is re-read on each pass, so the walk reaches rows that expansion adds. A
			// node with children is expanded, and the loop skips past the rows it added. The
			// range's own row, which Trap returns in hierarchical view, is skipped.
			for (long lIndex = 0; lIndex < m_lCapacity; lIndex++)
			{
				NodeBase node = this[lIndex + m_lAbsoluteLowerIndex];
				if (node != this && node.HasChildren)
				{
					lIndex += node.FullExpand();
				}
			}

			return lBefore - m_lCapacity;
		}

		#region Mapping

		protected virtual NodeBase Trap(long lLowerIndex)
		{
			if (m_aChildRanges != null)
			{
				// Children are sorted by upper index on each lookup, and the first whose lower
				// span contains the index takes over. Otherwise PrepareIndex turns the index into
				// a position in the member list.
				m_aChildRanges.Sort(c);

				foreach (RangeBase range in m_aChildRanges)
				{
					if (range.InternalLowerIndex <= lLowerIndex && range.InternalLowerIndex + range.InternalCapacity > lLowerIndex)
					{
						return range.Trap(lLowerIndex);
					}
				}
			}

			return FromMembers(PrepareIndex(lLowerIndex), lLowerIndex);
		}

		/// <summary>
		/// Removes the extra rows of expanded children that start before lIndex. A child wholly
		/// before it adds its negative Delta, and a child containing it pulls the index back to
		/// that child's start. Example: a child at lower index 2 with capacity 4 and covered 1 maps
		/// index 7 to 4 and index 4 to 2.
		/// </summary>
		public virtual long PrepareIndex(long lIndex)
		{
			long lPreparedIndex = lIndex;
			if (m_aChildRanges != null)
			{
				foreach (RangeBase range in m_aChildRanges)
				{
					if (range.InternalLowerIndex < lIndex)
					{
						if (lIndex >= range.InternalLowerIndex + range.InternalCapacity)
							lPreparedIndex += range.Delta;
						else
							lPreparedIndex -= lIndex - range.InternalLowerIndex;
					}
				}
			}

			return lPreparedIndex;
		}

		protected virtual NodeBase FromMembers(long lPreparedIndex, long lLowerIndex)
		{
			// The modulo lets a top range that repeats its member list for each upper row pick the
			// member. A new MemberNode is built on every call.
			CubeMember mem = m_aMembers[(int)(lPreparedIndex % m_aMembers.Count)];
			MemberNode memnode = new MemberNode(mem, this, lPreparedIndex, lLowerIndex);
			return memnode;
		}

		#endregion

		#region Parents and children

		internal void RegisterChild(RangeBase rChild)
		{
			if (m_aChildRanges == null)
			{
				m_aChildRanges = new ArrayList();
			}

			// Registering the same range twice keeps a single entry.
			if (!m_aChildRanges.Contains(rChild))
			{
				m_aChildRanges.Add(rChild);
			}
		}

		internal void OnParentUpdated(long lUpperDelta, long lLowerDelta)
		{
			m_lUpperIndex += lUpperDelta;
			m_lAbsoluteLowerIndex += lLowerDelta;

			// Children keep their upper index and shift only their lower index.
			if (m_aChildRanges != null)
			{
				UpdateChildden(-1, lLowerDelta);
			}
		}

		/// <summary>
		/// Shifts each child whose upper index is above lFrom; the -1 passed by OnParentUpdated
		/// selects every child with a non-negative index.
		/// </summary>
		private void UpdateChildden(long lFrom, long lLowerDelta)
		{
			foreach (RangeBase range in m_aChildRanges)
			{
				if (range.InternalUpperIndex > lFrom)
				{
					range.OnParentUpdated(0, lLowerDelta);
				}
			}
		}

		/// <summary>
		/// Grows capacity by the delta and repeats the change up to the top range, which
		/// invalidates the header width. It then shifts this range's children whose upper index is
		/// above lFrom, the position of the child that changed.
		/// </summary>
		internal void OnChildUpdated(long lFrom, long lLowerDelta)
		{
			m_lCapacity += lLowerDelta;

			if (m_ParentRange == null)
			{
				m_Chain.Header.InvalidateWidth();
			}
			else
			{
				m_ParentRange.OnChildUpdated(m_lUpperIndex, lLowerDelta);
			}

			UpdateChildden(lFrom, lLowerDelta);
		}

		#endregion

		/// <summary>
		/// Subtracts the offsets from this range and every descendant, making their indices
		/// relative to the detached span's start. OnUnspin adds them back, so a round trip restores
		/// the indices only when both calls get the same offsets.
		/// </summary>
		public void OnSpin(long lUpperStart, long lLowerStart)
		{
			m_lUpperIndex -= lUpperStart;
			m_lAbsoluteLowerIndex -= lLowerStart;

			if (m_aChildRanges != null)
			{
				foreach (RangeBase range in m_aChildRanges)
				{
					range.OnSpin(lUpperStart, lLowerStart);
				}
			}
		}

		public void OnUnspin(long lUpperStart, long lLowerStart)
		{
			m_lUpperIndex += lUpperStart;
			m_lAbsoluteLowerIndex += lLowerStart;

			if (m_aChildRanges != null)
			{
				foreach (RangeBase range in m_aChildRanges)
				{
					range.OnUnspin(lUpperStart, lLowerStart);
				}
			}
		}
	}
}

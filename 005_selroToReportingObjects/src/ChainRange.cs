/*
 * Top-level range of one dimension chain: its rows repeat the dimension's full member list once
 * for each row of the chain above, and it passes structural changes down to the next chain. When a
 * node above is expanded or collapsed, ProcessSpin rebases and detaches the expanded child ranges
 * under the affected span. ChangeUpperCount resizes this range and shifts the rest, and
 * ProcessUnspin reattaches ranges saved earlier. Each of these recurses into the next chain's top
 * range with the span scaled by this chain's member count. GridIndexCorrector maps between all
 * bottom rows and the rows a grid leaves visible.
 */
using System;
using System.Collections;
using selroTo.Api;

namespace selroTo.ReportingObjects
{
	internal class ChainRange : RangeBase
	{
		/// <summary>
		/// Maps positions in the full row set to positions among visible rows. Call Reset, then
		/// SetVisible for each visible index, then Freeze. Freeze drops the bit array, so
		/// SetVisible only works between Reset and Freeze.
		/// </summary>
		public class GridIndexCorrector
		{
			BitArray m_baVisible;
			ArrayList m_aIndexes;
			int m_nWidthDelta;
			bool m_bEmpty, m_bFull;
			int m_nSize;

			public void Reset(int nSize)
			{
				m_baVisible = new BitArray(nSize);
				m_aIndexes = null;
				m_bEmpty = true;
				m_bFull = false;
				m_nSize = nSize;
			}

			/// <summary>
			/// Turns the visibility bits into an ascending list of visible indexes and counts the
			/// hidden ones. Example: size 5 with bits 0, 2 and 3 set gives indexes [0, 2, 3] and
			/// width delta 2. If every bit is set, the list is cleared and Correct and Uncorrect
			/// become identity. If SetVisible was never called, the list stays null and the delta
			/// is the whole size.
			/// </summary>
			public void Freeze()
			{
				m_nWidthDelta = 0;
				if (!m_bEmpty)
				{
					ArrayList aIndexes = new ArrayList();
					for (int n = 0; n < m_baVisible.Count; n++)
					{
						if (m_baVisible.Get(n))
						{
							aIndexes.Add(n);
						}
						else
						{
							m_nWidthDelta++;
						}
					}

					m_aIndexes = aIndexes;
					m_bFull = aIndexes.Count == m_baVisible.Count;
					if (m_bFull) m_aIndexes.Clear();
				}
				else
				{
					m_nWidthDelta = m_nSize;
				}
				m_baVisible = null;
			}

			public void SetVisible(int nVisible)
			{
				m_bEmpty = false;
				m_baVisible.Set(nVisible, true);
			}

			/// <summary>
			/// Maps a visible position to a full index: with the example above, Correct(1) returns
			/// 2.
			/// </summary>
			public int Correct(int nOuterIndex)
			{
				if (m_bFull)
				{
					return nOuterIndex;
				}
				return (int)m_aIndexes[nOuterIndex];
			}

			/// <summary>
			/// Maps a full index to a visible position by a linear search: Uncorrect(3) returns 2,
			/// and a hidden index such as 1 returns -1.
			/// </summary>
			public int Uncorrect(int nInnerIndex)
			{
				if (m_bFull)
				{
					return nInnerIndex;
				}
				return m_aIndexes.IndexOf(nInnerIndex);
			}

			public int GetWidthDelta()
			{
				return m_nWidthDelta;
			}
		}

		private long m_lUpperCount;
		private GridIndexCorrector m_GIC;

		public ChainRange(ReportDimensionChain chain, ChainRange parent, long lUpperIndex, long lUpperCount)
			: base(chain, parent, lUpperIndex, 0, chain.Dimension.Members)
		{
			m_lUpperCount = lUpperCount;
			// Capacity is members times upper rows: 3 members under 4 upper rows give 12.
			m_lCapacity = m_aMembers.Count * m_lUpperCount;
			m_lCovered = m_lCapacity;
			m_GIC = new GridIndexCorrector();
		}

		internal GridIndexCorrector GIC
		{
			get { return m_GIC; }
		}

		internal System.Collections.Generic.IList<CubeMember> Members
		{
			get { return m_aMembers; }
		}

		#region Expand/Collapse

		/// <summary>
		/// Converts both bounds to this chain's lower indices and keeps descending, scaling by the
		/// next chain's member count. The last chain returns an all-false mask with one bit per
		/// bottom row of the span.
		/// </summary>
		internal System.Collections.BitArray GetEmptyBA(int nLowerStart, int nLowerEnd)
		{
			int nStart = (int)IndexConverter.ToLower(this, nLowerStart) + GetShift();
			int nEnd = (int)IndexConverter.ToLower(this, nLowerEnd);

			if (!m_Chain.IsLast)
			{
				return m_Chain.Next.TopRange.GetEmptyBA(nStart * m_Chain.Next.TopRange.Members.Count, nEnd * m_Chain.Next.TopRange.Members.Count);
			}
			else
			{
				return new BitArray(nEnd - nStart, false);
			}
		}

		/// <summary>
		/// This chain's upper indices are the caller's scaled by the member count. Child ranges
		/// whose upper index falls inside the scaled span are rebased to relative indices, detached
		/// and appended to aResult. The call then recurses into the next chain with the span scaled
		/// again.
		/// </summary>
		public void ProcessSpin(long lUpperStart, long lUpperCount, ArrayList aResult)
		{
			long lUpperEnd = lUpperStart * m_aMembers.Count;
			long lUCount = lUpperCount * m_aMembers.Count;

			ArrayList aSpinned = new ArrayList();
			if (m_aChildRanges != null)
			{
				long lLowerStart = IndexConverter.ToLower(this, lUpperEnd);
				for (int n = 0; n < m_aChildRanges.Count; n++)
				{
					RangeBase childRange = (RangeBase)m_aChildRanges[n];
					if (childRange.InternalUpperIndex >= lUpperEnd && childRange.InternalUpperIndex < lUpperEnd + lUCount)
					{
						childRange.OnSpin(lUpperEnd, lLowerStart);
						aSpinned.Add(childRange);
					}
				}
			}

			if (aSpinned.Count > 0)
			{
				RemoveSpinnedChildren(lUpperEnd, aSpinned);
			}

			aResult.AddRange(aSpinned);

			if (!m_Chain.IsLast)
			{
				m_Chain.Next.TopRange.ProcessSpin(lUpperEnd, lUCount, aResult);
			}
		}

		/// <summary>
		/// Only the saved ranges of this chain are rebased to absolute indices and reattached here.
		/// The full list is passed on so deeper chains can take theirs.
		/// </summary>
		public void ProcessUnspin(long lUpperStart, ArrayList aToUnspin)
		{
			long lUpperEnd = lUpperStart * m_aMembers.Count;

			ArrayList aLocal = new ArrayList();
			foreach (RangeBase range in aToUnspin)
			{
				if (range.Chain == m_Chain)
				{
					aLocal.Add(range);
				}
			}

			if (aLocal.Count != 0)
			{
				long lLowerStart = IndexConverter.ToLower(this, lUpperEnd);
				foreach (RangeBase range in aLocal)
				{
					range.OnUnspin(lUpperEnd, lLowerStart);
				}

				AddUnspinnedChildren(lUpperEnd, aLocal);
			}

			if (!m_Chain.IsLast)
			{
				m_Chain.Next.TopRange.ProcessUnspin(lUpperEnd, aToUnspin);
			}
		}

		/// <summary>
		/// Children are removed before OnChildUpdated so its shift of later children does not touch
		/// them. Capacity changes by the sum of their Deltas: a child with capacity 4 and covered 1
		/// has Delta -3 and shrinks this range by 3.
		/// </summary>
		private void RemoveSpinnedChildren(long lStartIndex, ArrayList aToRemove)
		{
			long lDelta = 0;
			foreach (RangeBase range in aToRemove)
			{
				m_aChildRanges.Remove(range);
				lDelta += range.Delta;
			}

			OnChildUpdated(lStartIndex, lDelta);
		}

		private void AddUnspinnedChildren(long lStartIndex, ArrayList aToAdd)
		{
			long lDelta = 0;
			foreach (RangeBase range in aToAdd)
			{
				lDelta -= range.Delta;
			}

			// Capacity is restored before the ranges are added back, so the shift that
			// OnChildUpdated applies to later children does not move the reattached ranges, which
			// OnUnspin has already positioned.
			OnChildUpdated(lStartIndex, lDelta);

			m_aChildRanges.AddRange(aToAdd);
		}

		/// <summary>
		/// Example: 3 members, old upper count 1 and new 4 give 3 and 12 rows. Capacity grows by 9,
		/// and each child starting after the span start moves by 9 in both upper and lower index.
		/// The next chain receives the scaled counts.
		/// </summary>
		public void ChangeUpperCount(long lUpperStart, long lOldUpperCount, long lNewUpperCount)
		{
			long lUpperEnd = lUpperStart * m_aMembers.Count;
			long lOldCount = lOldUpperCount * m_aMembers.Count;
			long lNewCount = lNewUpperCount * m_aMembers.Count;

			m_lCapacity += lNewCount - lOldCount;
			m_lUpperCount += lNewUpperCount - lOldUpperCount;
			if (m_aChildRanges != null)
			{
				foreach (RangeBase range in m_aChildRanges)
				{
					if (range.InternalUpperIndex > lUpperEnd)
					{
						range.OnParentUpdated(lNewCount - lOldCount, lNewCount - lOldCount);
					}
				}
			}

			if (!m_Chain.IsLast)
			{
				m_Chain.Next.TopRange.ChangeUpperCount(lUpperEnd, lOldCount, lNewCount);
			}
		}

		#endregion
	}
}

/*
 * A row for one cube member inside a range. Its own member list is the member's children, so once
 * expanded the rows beneath it are those children. Expand and Collapse switch its capacity between
 * 1 and the size of the child block and report the change upward through OnChildUpdated. They keep
 * the next chain in step by spinning out, resizing and restoring that chain's expanded ranges,
 * saving what they detach in m_aCollapsed and m_aExpanded. In hierarchical view the node keeps a
 * row of its own above its children. It also maps its index into grid coordinates and collects
 * page and grid-matching data from the earlier chains.
 */
using System;
using System.Collections;
using selroTo.Api;

namespace selroTo.ReportingObjects
{
	public class MemberNode : NodeBase
	{
		private CubeMember m_Member;
		private bool m_bExpanded;
		/// <summary>
		/// Next-chain ranges detached on expand and reattached on collapse.
		/// </summary>
		private ArrayList m_aCollapsed;
		/// <summary>
		/// Next-chain ranges detached on collapse and reattached on the next expand.
		/// </summary>
		private ArrayList m_aExpanded;

		internal MemberNode(CubeMember mem, RangeBase range, long lIndex, long lLowerIndex)
			: base(range, lIndex, lLowerIndex, mem.Children.List)
		{
			m_bExpanded = false;

			m_Member = mem;
		}

		/// <summary>
		/// Указывает индекс для вывода в ячейку грида.
		/// Может зависеть от того, связано ли с гридом это измерение.
		/// </summary>
		public int VisibleIndex
		{
			get
			{
				// With a grid attached, the absolute lower index goes through the top range's
				// corrector and is -1 for a row the grid hides.
				if (!m_Chain.Header.IsGridAttached)
				{
					return (int)m_lAbsoluteLowerIndex;
				}
				else
				{
					return m_Chain.TopRange.GIC.Uncorrect((int)m_lAbsoluteLowerIndex);
				}
			}
		}

		public int ChartCapacity
		{
			get
			{
				if (!m_Chain.Header.IsGridAttached)
				{
					return m_aMembers.Count;
				}
				else
				{
					// Every position under the node except its own header row starts as a
					// candidate, and the count drops by one for each position that no attached
					// grid marks visible. Example: capacity 5 in hierarchical view gives 4
					// candidates, and masks showing 3 of them give 3.
					BitArray baGS = new BitArray((int)(m_lCapacity - HierShift), true);
					BitArray baCVM = MakeCommonVisibleMask((int)(m_lAbsoluteLowerIndex + HierShift), baGS);
					int count = (int)m_lCapacity - HierShift;
					foreach (bool visible in baCVM)
					{
						if (!visible)
						{
							count--;
						}
					}

					return count;
				}
			}
		}

		public Member Member
		{
			get { return m_Member; }
		}

		public override bool HasChildren
		{
			get
			{
				return m_Member.Children.Count == 0 ? false : true;
			}
		}

		public override bool Expanded
		{
			get { return m_bExpanded; }
			set
			{
				if (value)
				{
					Expand();
				}
				else
				{
					Collapse();
				}
			}
		}

		/// <summary>
		/// 1 in hierarchical view, where an expanded node's own row sits before its children,
		/// otherwise 0.
		/// </summary>
		internal int HierShift
		{
			get
			{
				if (!m_Chain.Header.IsHierView)
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
		}

		protected override int GetShift()
		{
			return HierShift;
		}

		#region Create contrary grids

		internal override void CreateContraryGridsInChildren(Segment seg, RangeBase rOriginal, GridParams gparams, Header hContr)
		{
			// Only an expanded node adds a grid to the contrary header; a collapsed node skips its
			// whole subtree.
			if (m_bExpanded)
			{
				Grid child = new Grid(seg, rOriginal, this, gparams);
				hContr.AddGridForEmpty(child);

				base.CreateContraryGridsInChildren(seg, rOriginal, gparams, hContr);
			}
		}

		/// <summary>
		/// Climbs while the parent is a MemberNode and returns the upper index of the outermost
		/// node, which is its position in its chain's top range.
		/// </summary>
		private long TopParentUpperIndex()
		{
			if (m_ParentRange is MemberNode)
			{
				MemberNode mn = m_ParentRange as MemberNode;
				return mn.TopParentUpperIndex();
			}

			return m_lUpperIndex;
		}

		#endregion

		#region Pages

		internal void CollectPages(ArrayList aPages)
		{
			// For each earlier chain, the node above is found by mapping the index upward. It is
			// recorded with its dimension id and its member id, with semicolons doubled as in
			// CollectColRowData.
			ReportDimensionChain chain = m_Chain.Prev;
			int nUpper = m_Chain.IndexToUpper((int)TopParentUpperIndex());
			for (; chain != null; chain = chain.Prev)
			{
				MemberNode node = (MemberNode)chain.TopRange[nUpper];
				PageDimension pg = new PageDimension();
				pg.dimensionId = chain.Dimension.Id;
				pg.memberId = node.Member.Id.Replace(";", ";;");
				aPages.Add(pg);
				nUpper = chain.IndexToUpper(nUpper);
			}
		}

		#endregion

		internal static void SetVisible(long lIndex, ChainRange.GridIndexCorrector GIC)
		{
			GIC.SetVisible((int)lIndex);
		}

		#region Expand/Collapse

		private void Pin()
		{
			m_ParentRange.RegisterChild(this);
		}

		protected override NodeBase FromMembers(long lPreparedIndex, long lLowerIndex)
		{
			// Turns the prepared index into a position among this node's children by removing the
			// node's start and header row.
			return base.FromMembers(lPreparedIndex - m_lAbsoluteLowerIndex - HierShift, lLowerIndex);
		}

		protected override NodeBase Trap(long lLowerIndex)
		{
			// In hierarchical view the node's own index is its header row. A collapsed node
			// answers for any index, since it spans one row.
			if (m_bExpanded)
			{
				if (m_Chain.Header.IsHierView && lLowerIndex == m_lAbsoluteLowerIndex)
				{
					return this;
				}
				else
				{
					return base.Trap(lLowerIndex);
				}
			}
			else
			{
				return this;
			}
		}


		public void Expand()
		{
			if (HasChildren && !m_bExpanded)
			{
				m_bExpanded = true;
				Pin();

				// Capacity becomes child count plus header row plus the extra rows of children
				// that stayed expanded. Example: 4 children, hierarchical view and one child of
				// capacity 3 give 4 + 1 + 2 = 7, so the parent grows by 6.
				long lCurCapacity = m_lCapacity;

				m_lCapacity = m_aMembers.Count + HierShift;
				if (m_aChildRanges != null)
				{
					foreach (RangeBase range in m_aChildRanges)
					{
						m_lCapacity += range.InternalCapacity - 1;
					}
				}

				m_ParentRange.OnChildUpdated(m_lUpperIndex, m_lCapacity - lCurCapacity);

				if (!m_Chain.IsLast)
				{
					// Outside hierarchical view, next-chain ranges under the old single row are
					// detached into m_aCollapsed. The next chain is then resized, and ranges saved
					// at the last collapse are reattached.
					m_aCollapsed = new ArrayList();
					if (!m_Chain.Header.IsHierView)
					{
						m_Chain.Next.TopRange.ProcessSpin(m_lAbsoluteLowerIndex, lCurCapacity, m_aCollapsed);
					}
					m_Chain.Next.TopRange.ChangeUpperCount(m_lAbsoluteLowerIndex + HierShift, lCurCapacity, m_lCapacity);

					if (m_aExpanded != null)
					{
						m_Chain.Next.TopRange.ProcessUnspin(m_lAbsoluteLowerIndex + HierShift, m_aExpanded);
						m_aExpanded = null;
					}
				}

				m_Chain.Header.DoGrid(this);
			}
		}

		public void Collapse()
		{
			if (m_bExpanded)
			{
				m_bExpanded = false;

				long lCurCapacity = m_lCapacity;

				// Mirrors Expand: shrink to one row, detach next-chain ranges under the child
				// block into m_aExpanded, resize, then reattach the ranges saved on expand.
				m_lCapacity = 1;

				m_ParentRange.OnChildUpdated(m_lUpperIndex, m_lCapacity - lCurCapacity);

				if (!m_Chain.IsLast)
				{
					m_aExpanded = new ArrayList();
					m_Chain.Next.TopRange.ProcessSpin(m_lAbsoluteLowerIndex + HierShift, lCurCapacity - HierShift, m_aExpanded);
					m_Chain.Next.TopRange.ChangeUpperCount(m_lAbsoluteLowerIndex + HierShift, lCurCapacity, m_lCapacity);
					m_Chain.Next.TopRange.ProcessUnspin(m_lAbsoluteLowerIndex + HierShift, m_aCollapsed);
					m_aCollapsed = null;
				}

				if (m_Chain.IsGridAttached)
				{
					// Each grid is notified and freed, and the list is emptied, since the expanded
					// block they covered no longer exists.
					foreach (Grid grid in m_aGrids)
					{
						grid.OnCollapse(this);
						grid.Free();
					}
					m_aGrids.Clear();
				}
			}
		}

		/// <summary>
		/// Раскрывает текущую ноду, при этом, если есть какие-то ветки,
		/// раскрытые в ней, сворачивает их.
		/// </summary>
		public void ChartExpand()
		{
			Expand();
			if (m_bExpanded && m_aChildRanges != null)
			{
				foreach (MemberNode child in m_aChildRanges)
				{
					if (child.Expanded)
					{
						child.Collapse();
					}
				}
			}
		}

		#endregion

		#region Embedded declaration

		public override string ToString()
		{
			return m_Member.Name;
		}

		public override bool Compare(object obj)
		{
			// Lookups through FromMembers build a new node each time, so equality rests on
			// absolute lower index and dimension rather than on reference.
			MemberNode rv = obj as MemberNode;
			if (rv == null) return false;

			return (m_lAbsoluteLowerIndex == rv.m_lAbsoluteLowerIndex &&
				m_Chain.Dimension == rv.Chain.Dimension);
		}

		internal bool GridCompare(Grid.GridNode gn)
		{
			// Matches names from this chain back toward the first, pairing each earlier chain's
			// node above with the grid node's parent. A grid node without a parent ends the check
			// as a match.
			if (gn.Name == m_Member.Name)
			{
				if (m_Chain.IsFirst) return true;
				int nUpper = m_Chain.IndexToUpper((int)m_lAbsoluteLowerIndex);
				MemberNode mn = m_Chain.Prev.TopRange[nUpper] as MemberNode;
				if (mn == null) return false;
				if (gn.Parent == null) return true;

				return mn.GridCompare(gn.Parent);
			}
			else return false;
		}

		#endregion

		internal override void ProcessChildrenForGrids(GridParams gparams)
		{
			m_Chain.Header.DoGrid(this);
			base.ProcessChildrenForGrids(gparams);
		}

		#region Meta interface

		public override string Id
		{
			get { return m_Member.Id; }
		}

		public override string Name
		{
			get { return m_Member.Name; }
		}

		public override DateTime LastUpdated
		{
			get { return m_Member.LastUpdated; }
		}

		public override MetaType MetaType
		{
			get { return m_Member.MetaType; }
		}

		#endregion
	}
}

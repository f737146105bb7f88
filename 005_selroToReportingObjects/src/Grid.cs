/*
 * Wraps an API grid built from two ranges of a segment: the original range and the contrary range.
 * Rebuild frees the old grid, decides whether rows and columns are swapped, collects page and
 * column/row metadata from the ranges, and calls GridInit under a unique name. The tree builders
 * rebuild lazily, then group the dimension members of each column or row into a GridNode tree.
 * GetVisibleMask walks that tree to mark where each leaf sits in a range. Attached grids are
 * registered with both ranges; OnCollapse removes a grid from one of them.
 */
using System;
using System.Collections;

using selroTo.Api;

namespace selroTo.ReportingObjects
{
	public class Grid
	{
		#region Sub classes
		public class GridTree
		{
			public GridTree ()
			{
				m_Root = new GridNode();
			}

			GridNode m_Root;
			public GridNode Root
			{
				get
				{
					return m_Root;
				}
			}
		}

		public class GridNode
		{
			public GridNode()
			{
				m_strMemberID = "root";
			}

			/// <summary>
			/// Creates the level-nLevel node for column or row nIndex and links it upward. When the
			/// next dimension's member starts a group at nIndex, a new parent is created
			/// recursively. Otherwise the previous node's parent is reused, so prev must exist
			/// there. Nodes at the last level hang from the root. With member P,P,Q,Q on level 1,
			/// entries 0 and 2 create parents P and Q, and entries 1 and 3 reuse them.
			/// </summary>
			public GridNode(GridDimension[] aDims, GridNode prev,
								int nLevel, GridTree tree, int nIndex)
			{
				GridDimensionMember[] members = aDims[nLevel].members;

				m_strMemberID = members[nIndex].memberID;
				m_nLevel = nLevel;

				if (nLevel< aDims.Length - 1)
				{
					if (aDims[nLevel + 1].members[nIndex].firstInGroup)
					{
						GridNode gTopper = (prev == null) ? null : prev.Parent;

						m_Parent = new GridNode(aDims, gTopper, nLevel + 1, tree, nIndex);
					}
					else
						m_Parent = prev.Parent;
				}
				else
					m_Parent = tree.Root;

				m_Parent.AddChild(this);
			}

			void AddChild(GridNode gChild)
			{
				m_aChildren.Add(gChild);
				// The occurrence is the count of earlier siblings with the same name, so after a,
				// b, a a new child a gets 2.
				gChild.m_nOccurence = GetNextOccurence(m_aChildrenNames, gChild.Name);
				m_aChildrenNames.Add(gChild.Name);
			}
						
			string m_strMemberID;
			public int Level
			{
				get
				{
					return m_nLevel;
				}
			}

			public string Name
			{
				get
				{
					return m_strMemberID;
				}
			}
			GridNode m_Parent;
			public int Occurence
			{
				get
				{
					return m_nOccurence;
				}
			}

			public GridNode Parent
			{
				get
				{
					return m_Parent;
				}
				set
				{
					m_Parent = value;
				}
			}

			/// <summary>
			/// Counts the matches by calling IndexOf again from just after each hit; an empty list
			/// gives 0.
			/// </summary>
			static int GetNextOccurence(ArrayList aNames, string strName)
			{
				int nCurrent = 0;
				int nRes = 0;
				int nNames = aNames.Count;
				do 
				{
					nCurrent = aNames.IndexOf(strName, nCurrent);
					if (nCurrent != -1) 
					{
						nRes ++;
						nCurrent ++;
					}
				}
				while (nCurrent != -1 && nCurrent != nNames);
				
				return nRes;
			}
				
			ArrayList		m_aChildren = new ArrayList();
			ArrayList		m_aChildrenNames = new ArrayList();
			/// <summary>
			/// The root is level -1; leaves are level 0, and levels grow toward the root.
			/// </summary>
			int				m_nLevel = -1;	// root = -1
			int				m_nOccurence;
			public ArrayList Children
			{
				get
				{
					return m_aChildren;
				}
			}
		}
		#endregion

		protected Grid(Segment seg, RangeBase rOriginal, RangeBase rContrary, GridParams gparams, bool bAttach)
		{
			cube = seg.Cube;
			m_Segment = seg; 
			m_rOriginal = rOriginal;
			m_rContrary = rContrary;
			// A fresh GUID gives each grid a distinct name for GridInit.
			m_strGridName = Guid.NewGuid().ToString();

			if (gparams == null)
				m_Params = new GridParams(GridInitFlags.None, "", "");
			else
				m_Params = gparams;

			// The Header constructor passes false and null params, so that grid is never
			// registered with its ranges and uses no flags and empty constraints.
			if (bAttach)
			{
				if (rOriginal != null)
					rOriginal.AddGrid(this);
				if (rContrary != null)
					rContrary.AddGrid(this);
			}
		}

		public Grid(Segment seg, RangeBase rOriginal, RangeBase rContrary, GridParams gparams) : this (seg, rOriginal, rContrary, gparams, true)
		{
		}

		public Grid(Segment seg, Header hCommon)
			: this(seg, seg.NonCommonHeader.GetTopRange(), hCommon.GetTopRange(), null, false)
		{
		}

		#region Internal stuff
		/// <summary>
		/// Returns nResLength bits, set only at the leaf positions found in range. Without
		/// swapping, the original range uses the row tree; swapping flips that choice.
		/// </summary>
		public BitArray GetVisibleMask(RangeBase range, int nOffset, int nResLength)
		{
			BitArray baResult = new BitArray(nResLength);
			baResult.SetAll(false);

			GridTree gt;
			if (m_bSwapColsRows)
			{
				if (range == m_rOriginal)
					gt = MakeColGridTree();
				else
					gt = MakeRowGridTree();
			}
			else
			{
				if (range != m_rOriginal)
					gt =  MakeColGridTree();
				else
					gt =  MakeRowGridTree();
			}

			// For a MemberNode, occurrences start at its internal lower index and leaf positions
			// are shifted back by its first bottom index, so the bits are relative to the node.
			if (range is MemberNode)
			{
				int nOcc;
				int nOffsetEx;
				MemberNode mn = range as MemberNode;

				nOffsetEx = (int)IndexConverter.ToFirstBottom(mn, 0);
				nOcc =  (int)mn.InternalLowerIndex;

				VisibleMaskFromTreeNode(gt.Root, range, baResult, true, nOcc, nOffsetEx);
			}
			else
				VisibleMaskFromTreeNode(gt.Root, range, baResult, false, 0, 0);
			
			return baResult;
		}

		/// <summary>
		/// Each child is located in range by name and occurrence. A leaf sets its bit; any other
		/// node recurses into the next chain's top range, starting at i times that range's member
		/// count. For example, i = 2 with 5 members per range searches from 10.
		/// </summary>
		void VisibleMaskFromTreeNode(GridNode gn, RangeBase range, BitArray baResult, bool bTopIsNode, int nOffset, int nNodeOffest)
		{
			foreach (GridNode gn1 in gn.Children)
			{
				int i;
				int nOcc = gn1.Occurence;
				
				i = range.GetNthOccurenceOfMember(gn1.Name, nOcc, bTopIsNode, nOffset);
				if (gn1.Level == 0)
				{
					if (bTopIsNode)
						i -= nNodeOffest;
					baResult.Set(i, true);
				}
				else
				{
					ChainRange cr = range.Chain.Next.TopRange;
					int nOffsetNext = i * cr.MemberCount;
					VisibleMaskFromTreeNode(gn1, cr, baResult, bTopIsNode, nOffsetNext, nNodeOffest);
				}
			}
		}

		/// <summary>
		/// Builds one node per column, each given the previous column's leaf so that consecutive
		/// columns share group parents.
		/// </summary>
		GridTree MakeColGridTree()
		{
			if (m_bInited == false)
				Rebuild();

			IndexRange ir0 = new IndexRange();
			ir0.startIndex = 0;
			ir0.stopIndex = grid.Size.columnCount;

			GridDimension[] dimMembers = grid.ColumnDimensionMembers(ir0);
			GridTree result = new GridTree();
			GridNode gPrev = null;
			for (int i = 0; i < grid.Size.columnCount; i++)
			{
				GridNode gn = new GridNode(dimMembers, gPrev, 0, result, i);
				gPrev = gn;
			}
			return result;
		}

		GridTree MakeRowGridTree()
		{
			if (m_bInited == false)
				Rebuild();

			IndexRange ir0 = new IndexRange();
			ir0.startIndex = 0;
			ir0.stopIndex = grid.Size.rowCount;

			GridDimension[] dimMembers = grid.RowDimensionMembers(ir0);
			GridTree result = new GridTree();
			GridNode gPrev = null;
			for (int i = 0; i < grid.Size.rowCount; i++)
			{
				GridNode gn = new GridNode(dimMembers, gPrev, 0, result, i);
				gPrev = gn;
			}
			return result;
		}

		/// <summary>
		/// Detaches the grid only from the range other than rFrom.
		/// </summary>
		public void OnCollapse(RangeBase rFrom)
		{
			if (rFrom == m_rOriginal)
			{
				if (m_rContrary != null)
					m_rContrary.RemoveGrid(this);
			}
			else
			{
				if (m_rOriginal != null)
					m_rOriginal.RemoveGrid(this);
			}
		}

		/// <summary>
		/// Frees the API grid only if it was built; a second call does nothing until the next
		/// Rebuild.
		/// </summary>
		public void Free()
		{
			if (m_bInited == true)
			{
				grid.Free();
				m_bInited = false;
			}
		}

		/// <summary>
		/// Pages are collected only from MemberNode ranges; a null range adds nothing and returns
		/// 0.
		/// </summary>
		int GetMetadataFromRange(RangeBase range, ArrayList aColRows, ArrayList aPages)
		{
			if (range is MemberNode)
				(range as MemberNode).CollectPages(aPages);

			if (range == null)
				return 0;
			else
				return range.CollectColRowData(aColRows);
		}

		public void Rebuild()
		{
			Free();

			ArrayList aColRows = new ArrayList();
			ArrayList aColRowsUnc = new ArrayList();
			ArrayList aPages = m_Segment.MakePages();

			// Normally the original range gives the rows; if it is not at row position, rows and
			// columns swap. With only a contrary range, they swap when it is not at column
			// position.
			if (m_rOriginal != null)
				m_bSwapColsRows = (m_rOriginal.Chain.Dimension.Position != ReportDimensionType.Row);
			else if (m_rContrary != null)
				m_bSwapColsRows = (m_rContrary.Chain.Dimension.Position != ReportDimensionType.Column);
			else
				m_bSwapColsRows = false;

			// Row metadata always goes into aColRowsUnc and column metadata into aColRows,
			// whichever range supplies them.
			if (m_bSwapColsRows)
			{
				nUnconstrainedRows = GetMetadataFromRange(m_rContrary, aColRowsUnc, aPages);
				nUnconstrainedCols = GetMetadataFromRange(m_rOriginal, aColRows, aPages);
			}
			else
			{
				nUnconstrainedRows = GetMetadataFromRange(m_rOriginal, aColRowsUnc, aPages);
				nUnconstrainedCols = GetMetadataFromRange(m_rContrary, aColRows, aPages);
			}

			PageDimension[] aPagesMetadata = (PageDimension[])aPages.ToArray(typeof(PageDimension));
			ColumnRowDimension[] aColsMetadata = (ColumnRowDimension[])aColRows.ToArray(typeof(ColumnRowDimension));
			ColumnRowDimension[] aRowsMetadata = (ColumnRowDimension[])aColRowsUnc.ToArray(typeof(ColumnRowDimension));
			
			grid = cube.GridInit(m_strGridName, aPagesMetadata, aColsMetadata, aRowsMetadata, string.Empty, m_Params.strRowConstraints, m_Params.strColumnConstraints, m_Params.InitFlags);

			m_bInited = true;
		}
		#endregion

		#region Member fields
		string m_strGridName;
		RangeBase m_rOriginal;
		RangeBase m_rContrary;
		Segment m_Segment;
		bool m_bInited = false;
		Cube cube = null;
		selroTo.Api.Grid grid = null;
		GridParams m_Params;
		int nUnconstrainedCols = 0;
		int nUnconstrainedRows = 0;
		bool m_bSwapColsRows = false;
		#endregion
	}
}

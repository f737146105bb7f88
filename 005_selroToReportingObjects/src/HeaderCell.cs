/*
 * Represents one HeaderRow cell: a dimension node, its column offset within the requested span,
 * and its child cells. The copy constructor makes a fictive partner for an expanded top cell. The
 * partner shares the original's node and child list but reports no node, an empty dimension Id and
 * a placeholder name. A non-top cell without a fictive partner takes the sum of its children's
 * widths. A top cell counts 1 until cells from the next row link to it, and after that it sums
 * their widths. Height spans down to the row's deepest level unless the cell has children and no
 * partner.
 */
using System;
using System.Collections;
using selroTo.Api;

namespace selroTo.ReportingObjects
{
	public class HeaderCell
	{
		/// <summary>
		/// Placeholder returned as both the name and the Id of fictive cells.
		/// </summary>
		private const string FictiveCellName = "FICTIVE CELL!!!";

		protected int m_nWidth;
		protected int m_nHeight;
		private NodeBase m_Node;
		private HeaderRow m_Row;
		private int m_nRelativeIndex;
		private int m_nLocalLevel;
		private bool m_bTag;
		private bool m_bTop;
		private bool m_bFictive;
		private bool m_bLinked;
		/// <summary>
		/// An original and its fictive cell reference each other; only the copy constructor sets
		/// these two fields.
		/// </summary>
		protected HeaderCell m_hcOriginal;
		protected HeaderCell m_hcFictive;
		private ArrayList m_aChildCells = new ArrayList();
		/// <summary>
		/// Cells of the next row that linked here through LinkToParent; top cells derive their
		/// width from these.
		/// </summary>
		private ArrayList m_aChildrenOnLowerLevel = new ArrayList();

		internal HeaderCell(NodeBase node, int nRelativeIndex, HeaderRow row,
			bool bTop)
		{
			m_Node = node;
			m_nLocalLevel = m_Node.LocalLevel;
			m_Row = row;
			m_bTop = bTop;
			m_nRelativeIndex = nRelativeIndex;
		}

		internal HeaderCell(HeaderCell hcOriginal)
		{
			m_bFictive = true;
			m_Node = hcOriginal.m_Node;
			// Shares the list object, so children added to the original later also appear under
			// the fictive cell.
			m_aChildCells = hcOriginal.m_aChildCells;
			m_bTop = false;
			// -1 means not yet computed; RelativeIndex fills it lazily.
			m_nRelativeIndex = -1;
			m_nLocalLevel = hcOriginal.LocalLevel;
			hcOriginal.m_hcFictive = this;
			m_hcOriginal = hcOriginal;
			m_Row = hcOriginal.m_Row;
		}

		public bool Fictive
		{
			get{return m_bFictive;}
		}

		public bool HasFictive
		{
			get{return m_hcFictive != null;}
		}

		public HeaderCell OriginalCell
		{
			get{return m_hcOriginal;}
		}

		public HeaderCell Parent
		{
			get{return m_Row[m_Node.Parent];}
		}

		public int Width
		{
			get
			{
				// A width of 0 counts as not computed, so a cell whose width really is 0
				// recalculates on every read.
				if (m_nWidth == 0)
					CalcWidth();

				return m_nWidth;
			}
		}

		public int Height
		{
			get
			{
				if (!m_bFictive)
				{
					// A cell with children but no fictive partner is one row tall; any other
					// non-fictive cell reaches the row's deepest level, e.g. level 1 with a
					// maximum of 3 gives height 3.
					if (m_aChildCells.Count > 0 && m_hcFictive == null)
						return 1;

					return m_Row.MaxLocalLevel - LocalLevel + 1;
				}
				else
					return 1;
			}
		}

		public string DimensionID
		{
			get
			{
				if (m_bFictive)
					return string.Empty;

				return m_Node.Chain.Dimension.Id;
			}
		}

		public string MemberName
		{
			get{return GetMemberName(false);}
		}

		public string MemberId
		{
			get{return GetMemberId();}
		}

		public string OriginalMemberName
		{
			get{return GetMemberName(true);}
		}

		protected string GetMemberName(bool originalName)
		{
			string name = string.Empty;
			if (m_bFictive)
			{
				name = FictiveCellName;
			}
			else
			{
				MemberNode mn = m_Node as MemberNode;
				// Nodes that are not member nodes give an empty name; alias mapping applies only
				// when the caller does not ask for the original name and the dimension has a
				// current alias group.
				if (mn != null)
					if (!originalName && mn.Chain.Dimension.CurrentAliasGroup != null)
						name = mn.Chain.Dimension.CurrentAliasGroup.MemberToAlias(mn.Member.Name);
						else
						name = mn.Member.Name;
			}
			return name;
		}

		protected string GetMemberId()
		{
			string name = string.Empty;
			if (m_bFictive)
			{
				name = FictiveCellName;
			}
			else
			{
				MemberNode mn = m_Node as MemberNode;
				if (mn != null)
					name = mn.Member.Id;
			}
			return name;
		}

		public int RelativeIndex
		{
			get
			{
				if (m_bFictive)
				{
					if (m_nRelativeIndex == -1)
					{
						// Places the fictive cell right after its original's span, e.g. an
						// original at 4 with width 3 gives 7; it stays -1 while the original has
						// no children.
						if (m_hcOriginal.m_aChildCells.Count != 0)
							m_nRelativeIndex =
								m_hcOriginal.m_nRelativeIndex + m_hcOriginal.Width;
					}
				}

				return m_nRelativeIndex;
			}
		}

		public bool Tag
		{
			get{return m_bTag;}
			set{m_bTag = value;}
		}

		public int LocalLevel
		{
			get{return m_nLocalLevel;}
			set{m_nLocalLevel = value;}
		}

		public NodeBase Node
		{
			get
			{
				if (m_bFictive)
					return null;

				return m_Node;
			}
		}

		public Header Header
		{
			get{return m_Row.Header;}
		}

		internal ArrayList ChildCells
		{
			get{return m_aChildCells;}
		}

		internal void AddChild(HeaderCell cChild)
		{
			m_aChildCells.Add(cChild);
		}

		internal int CalcWidth()
		{
			m_nWidth = 0;
			// Fictive cells, and non-top cells without a partner, sum their children; other cells
			// count 1 until linked, then sum the lower-level cells linked to them.
			if (m_bFictive || (!m_bTop && m_hcFictive == null))
			{
				foreach (HeaderCell hc in m_aChildCells)
				{
					m_nWidth += hc.Width;
				}
			}
			else
			{
				if (!m_bLinked)
				{
					m_nWidth = 1;
				}
				else
				{
					foreach (HeaderCell hc in m_aChildrenOnLowerLevel)
					{
						m_nWidth += hc.Width;
					}
				}
			}
			return m_nWidth;
		}

		public HeaderCell GetParentByLevel(int nLevel)
		{
			// Only levels below this cell's own level are valid; the climb uses Parent, which
			// looks up the node's parent in this same row.
			if (nLevel >= LocalLevel || nLevel < 0)
				return null;

			HeaderCell result = this;
			while (result.LocalLevel != nLevel)
				result = result.Parent;

			return result;
		}

		internal bool LinkToParent(HeaderCell parent)
		{
			return parent.OnChildLinked(this);
		}

		/// <summary>
		/// Marks the cell linked even for a repeated child, and returns false so the caller stops
		/// walking upward.
		/// </summary>
		private bool OnChildLinked(HeaderCell child)
		{
			m_bLinked = true;

			if (m_aChildrenOnLowerLevel.Contains(child))
				return false;

			m_aChildrenOnLowerLevel.Add(child);

			return true;
		}

		public bool IsEqual(HeaderCell cell)
		{
			if (cell == null) return false;
			// Only member nodes compare; a non-member node on this cell always gives false.
			MemberNode mn = m_Node as MemberNode;
			MemberNode mncell = cell.m_Node as MemberNode;
			if (mn == null) return false;

			return mn.Compare(mncell);
		}
	}
}

/*
 * Holds the grid settings passed to GridInit: the init flags, the row and column constraint
 * strings, and the member-ID display switches. The boolean properties set or clear single flag
 * bits and leave the other bits as they are. Clone gives an independent copy, because every field
 * is an enum, a string or a bool.
 */
using System;

using selroTo.Api;

namespace selroTo.ReportingObjects
{
	/// <summary>
	/// Grid settings: the init flags, the row and column constraints and whether member ids are shown.
	/// </summary>
	public class GridParams : ICloneable
	{
		#region Member fields
		private GridInitFlags m_nInitFlags;
		private string m_strRowConstraints;
		private string m_strColumnConstraints;
		private bool m_bDisplayRowMemberIDs;
		private bool m_bDisplayColumnMemberIDs;
		#endregion

		#region Constructors
		
		public GridParams(GridInitFlags initFlags, string RowConstraints, string ColumnConstraints, bool DisplayRowMemberIDs, bool DisplayColumnMemberIDs)
		{
			m_nInitFlags = initFlags;
			m_strColumnConstraints = ColumnConstraints;
			m_strRowConstraints = RowConstraints;
			m_bDisplayRowMemberIDs = DisplayRowMemberIDs;
			m_bDisplayColumnMemberIDs = DisplayColumnMemberIDs;
		}

		/// <summary>
		/// Each true argument ORs its bit onto None; both true gives HideEmptyRows |
		/// HideEmptyColumns.
		/// </summary>
		public GridParams(bool bHideEmptyRows, bool bHideEmptyCols, string RowConstraints, string ColumnConstraints, bool DisplayRowMemberIDs, bool DisplayColumnMemberIDs)
		            : this(GridInitFlags.None, RowConstraints, ColumnConstraints, DisplayRowMemberIDs, DisplayColumnMemberIDs)
		{
			if (bHideEmptyRows)
				m_nInitFlags |= GridInitFlags.HideEmptyRows;
			if (bHideEmptyCols)
				m_nInitFlags |= GridInitFlags.HideEmptyColumns;
		}

		/// <summary>
		/// Member-ID display is off for both axes.
		/// </summary>
		public GridParams(GridInitFlags initFlags, string RowConstraints, string ColumnConstraints)
		{
			m_nInitFlags = initFlags;
			m_strColumnConstraints = ColumnConstraints;
			m_strRowConstraints = RowConstraints;
			m_bDisplayRowMemberIDs = false;
			m_bDisplayColumnMemberIDs = false;
		}

		public GridInitFlags InitFlags
		{
			get
			{
				return m_nInitFlags;
			}
		}

		/// <summary>
		/// True only when no flag is set and both constraint strings are
		/// exactly empty; null constraints count as not empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return m_nInitFlags == GridInitFlags.None &&
					     m_strColumnConstraints == "" && m_strRowConstraints == "";
			}
		}

		/// <summary>
		/// Maps to the HideEmptyRows bit alone, setting or clearing it without touching the other
		/// flags.
		/// </summary>
		public bool bHideEmptyRows
		{
			get
			{
				return (m_nInitFlags & GridInitFlags.HideEmptyRows) != 0;
			}
			set
			{
				if (value)
					m_nInitFlags |= GridInitFlags.HideEmptyRows;
				else
					m_nInitFlags &= ~GridInitFlags.HideEmptyRows;
			}
		}

		public bool bHideEmptyCols
		{
			get
			{
				return (m_nInitFlags & GridInitFlags.HideEmptyColumns) != 0;
			}
			set
			{
				if (value)
					m_nInitFlags |= GridInitFlags.HideEmptyColumns;
				else
					m_nInitFlags &= ~GridInitFlags.HideEmptyColumns;
			}
		}

		public string strRowConstraints
		{
			get
			{
				return m_strRowConstraints;
			}
			set
			{
				// The check ignores letter case, so a change only in case keeps the old spelling.
				// Both the current value and the new value must be non-null.
				if (m_strRowConstraints.ToLower() != value.ToLower())
				{
					m_strRowConstraints = value;
				}
			}
		}
		public string strColumnConstraints
		{
			get
			{
				return m_strColumnConstraints;
			}
			set
			{
				if (m_strColumnConstraints.ToLower() != value.ToLower())
				{
					m_strColumnConstraints = value;
				}
			}
		}

		public bool bDisplayRowMemberIDs
		{
			get
			{
				return m_bDisplayRowMemberIDs;
			}
			set
			{
				if (m_bDisplayRowMemberIDs != value)
				{
					m_bDisplayRowMemberIDs = value;
				}
			}
		}

		public bool bDisplayColumnMemberIDs
		{
			get
			{
				return m_bDisplayColumnMemberIDs;
			}
			set
			{
				if (m_bDisplayColumnMemberIDs != value)
				{
					m_bDisplayColumnMemberIDs = value;
				}
			}
		}

		#endregion


		#region Public methods
		
		/// <summary>
		/// Exchanges only the hide-empty rows and columns bits; the constraints and member-ID
		/// switches stay where they are.
		/// </summary>
		internal void Swap()
		{
			bool bTemp = bHideEmptyCols;
			bHideEmptyCols = bHideEmptyRows;
			bHideEmptyRows = bTemp;
		}

		#region ICloneable Members

		/// <summary>
		/// The result is a separate object with the same field values.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion


		#endregion
	}
}

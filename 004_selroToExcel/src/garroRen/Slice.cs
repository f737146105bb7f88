using System;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.ReportingObjects;

namespace selroTo.Excel.garroRen
{
	using Excel = Microsoft.Office.Interop.Excel;

	/// <summary>
	/// a slice is a way of displaying a generic selection of data objects
	/// as a 2-dimensional object in Excel
	/// </summary>
	public class Slice
	{
		/// <summary>
		/// database on which this slice lies
		/// </summary>
		selroTo.Api.Database m_DB;
		/// <summary>
		/// name of the cube being used
		/// </summary>
		string m_strCube;
		/// <summary>
		/// type of slice: pivot, read/write or table
		/// </summary>
		SliceType m_stType;
		/// <summary>
		/// range at which the OLAP connection lies
		/// </summary>
		Excel.Range m_rOLAPOpen;
		/// <summary>
		/// range at which the cube object lies
		/// </summary>
		Excel.Range m_rCube;
		/// <summary>
		/// top-left corner of the data display
		/// </summary>
		Excel.Range m_rDataCorner;
		/// <summary>
		/// range at which formula will be inserted
		/// </summary>
		Excel.Range m_rFormulaCorner;
		/// <summary>
		/// the range that will be populated
		/// </summary>
		Excel.Range m_rTargetRange;
		/// <summary>
		/// the range of the OLAP connection, as a string
		/// </summary>
		string m_strOLAPOpenLocation;
		/// <summary>
		/// the range of the cube, as a string
		/// </summary>
		string m_strCubeLocation;
		/// <summary>
		/// pivot object underlying this slice
		/// </summary>
		Pivot m_pPivot;
		/// <summary>
		/// ordered list of dimensions that are allocated to the page axis of this slice
		/// </summary>
		List<KeyValuePair<ExcelReportDimension, int>> m_kvplPageDims;
		/// <summary>
		/// ordered list of dimensions that are allocated to the column axis of this slice
		/// </summary>
		List<KeyValuePair<ExcelReportDimension, int>> m_kvplColumnDims;
		/// <summary>
		/// ordered list of dimensions that are allocated to the row axis of this slice
		/// </summary>
		List<KeyValuePair<ExcelReportDimension, int>> m_kvplRowDims;
		/// <summary>
		/// multiplier used when laying out rows and columns
		/// </summary>
		int m_iMultiplier = 0;
		/// <summary>
		/// the bottom row of the slice data table
		/// </summary>
		int m_iBottomRow = 0;
		/// <summary>
		/// the right-most column of the slice data table
		/// </summary>
		int m_iColRight = 0;

		/// <summary>
		/// the type of this slice
		/// </summary>
		public SliceType stType { get { return m_stType; } set { m_stType = value; } }
		/// <summary>
		/// the range at which the OLAP connection lies
		/// </summary>
		public Excel.Range rOLAPOpen
		{
			get
			{
				return m_rOLAPOpen;
			}
			set
			{
				m_rOLAPOpen = value;
				// The address is taken with the external flag set, so the cached string carries
				// the workbook and sheet name and still resolves when pasted into formulas on
				// other sheets.
				m_strOLAPOpenLocation = m_rOLAPOpen.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, System.Reflection.Missing.Value);
			}
		}
		/// <summary>
		/// the range at which the cube object lies
		/// </summary>
		public Excel.Range rCube
		{
			get
			{
				return m_rCube;
			}
			set
			{
				m_rCube = value;
				// The cached address is spliced into every generated formula, so setting the range
				// here keeps those formulas in step with it.
				m_strCubeLocation = m_rCube.get_Address(true, true, Excel.XlReferenceStyle.xlA1, true, System.Reflection.Missing.Value);
			}
		}
		/// <summary>
		/// the range at which the top-left corner of the data table sits
		/// </summary>
		public Excel.Range rDataCorner { get { return m_rDataCorner; } set { m_rDataCorner = value; } }
		/// <summary>
		/// the range at which this slice's formula sits
		/// </summary>
		public Excel.Range rFormulaCorner { get { return m_rFormulaCorner; } set { m_rFormulaCorner = value; } }
		/// <summary>
		/// the pivot object underlying this slice
		/// </summary>
		public Pivot pPivot { get { return m_pPivot; } set { m_pPivot = value; } }

		/// <summary>
		/// create a slice
		/// </summary>
		/// <param name="dbDatabase">database</param>
		/// <param name="strCube">name of the cube that these dimensions are on</param>
		public Slice(selroTo.Api.Database dbDatabase, string strCube)
		{
			m_DB = dbDatabase;
			m_strCube = strCube;
			if (dbDatabase.Cubes.TryGetValue(strCube, out Cube cubCube))
			{
				CubeDimensions lcdDims = cubCube.Dimensions;
				string[] strDefaultDimensions = new string[lcdDims.Count];
				// The last two slots are reserved for the column and row placeholders below, so
				// the cube needs at least two dimensions; with fewer, the indexes below go
				// negative and throw. Every other dimension defaults to its first member.
				for (int i = 0; i < strDefaultDimensions.Length - 2; i++)
				{
					strDefaultDimensions[i] = lcdDims[i].Members[0].Id;
				}
				strDefaultDimensions[strDefaultDimensions.Length - 2] = "\"Columns(1):.All\"";
				strDefaultDimensions[strDefaultDimensions.Length - 1] = "\"Rows(1):.All\"";
				m_pPivot = new Pivot(dbDatabase, null, null, strCube, false, false, "", "", false, false, false, false, strDefaultDimensions);
				m_stType = SliceType.Pivot;
			}
			else
			{
				throw new Exception("'" + strCube + "' is not a valid cube name");
			}
		}

		/// <summary>
		/// create a slice from a pivot
		/// </summary>
		/// <param name="pPivot">pivot to use</param>
		public Slice(Pivot pPivot)
		{
			m_DB = pPivot.Database;
			m_strCube = pPivot.Cube.Id;
			m_pPivot = pPivot;
			m_stType = SliceType.Pivot;
			string strFormula = m_pPivot.Cell.Formula as string;
			// This strips everything up to the first "(" and the final character, leaving the
			// argument list. For example "=OLAPPivot(A1,B1,C3:F9,...)" becomes "A1,B1,C3:F9,...".
			strFormula = strFormula.Substring(strFormula.IndexOf("(") + 1);
			strFormula = strFormula.Substring(0, strFormula.Length - 1);
			// The split uses a comma because the Formula property always returns arguments
			// separated by commas, whatever the culture; empty pieces are dropped.
			string[] strSplitFormula = strFormula.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			// Argument order is fixed: the connection cell, then the cube cell, then the target
			// range.
			rOLAPOpen = pPivot.Cell.Application.Range[strSplitFormula[0].Trim()];
			rCube = pPivot.Cell.Application.Range[strSplitFormula[1].Trim()];
			m_rTargetRange = pPivot.Cell.Application.Range[strSplitFormula[2].Trim()];
			m_rFormulaCorner = pPivot.Cell;
			// This mirrors RenderSliceFormula, which puts the formula 1 + dimension count rows
			// below the data corner.
			m_rDataCorner = pPivot.Cell.get_Offset(-(1 + m_pPivot.Dimensions.Count), 0);
		}

		/// <summary>
		/// create a slice from a table formula
		/// </summary>
		/// <param name="tTable">table formula</param>
		public Slice(selroTo.Excel.garroRen.Table tTable)
		{
			m_DB = tTable.Database;
			m_strCube = tTable.Cube.Id;
			m_pPivot = new Pivot(m_DB, null, tTable.Formula, m_strCube, false, false, "", "", false, false, false, false, tTable.Dimensions);
			m_stType = SliceType.Table;
			string strFormula = m_pPivot.Cell.Formula as string;
			strFormula = strFormula.Substring(strFormula.IndexOf("(") + 1);
			strFormula = strFormula.Substring(0, strFormula.Length - 1);
			string[] strSplitFormula = strFormula.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			rOLAPOpen = tTable.Formula.Application.Range[strSplitFormula[0].Trim()];
			rCube = tTable.Formula.Application.Range[strSplitFormula[1].Trim()];
			rFormulaCorner = tTable.Formula;
			// The offset is clamped so the data corner never lands above row 1. For example, with
			// the formula in row 3 and 5 dimensions, the offset is 2 and the corner is row 1.
			int offset = tTable.Formula.Row <= 1 + m_pPivot.Dimensions.Count ? tTable.Formula.Row - 1 : 1 + m_pPivot.Dimensions.Count;
			m_rDataCorner = tTable.Formula.get_Offset(-offset, 0);
		}

		/// <summary>
		/// is this slice valid?
		/// </summary>
		/// <returns>yes or no</returns>
		public bool IsValid()
		{
			if (m_rOLAPOpen == null)
			{
				return false;
			}
			if (m_rCube == null)
			{
				return false;
			}
			if (m_rDataCorner == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// render this slice as Excel formulas
		/// </summary>
		public void Render()
		{
			// Header errors are held back so the slice formula is still written. If both header
			// passes fail, the column exception replaces the row one and only that one is
			// rethrown.
			Exception eToThrow = null;
			m_kvplPageDims = new List<KeyValuePair<ExcelReportDimension, int>>();
			m_kvplColumnDims = new List<KeyValuePair<ExcelReportDimension, int>>();
			m_kvplRowDims = new List<KeyValuePair<ExcelReportDimension, int>>();
			if (m_rTargetRange != null)
			{
				m_rTargetRange.ClearContents();
			}
			// Each pair's value is the dimension's index in cube order. The renderers use it as
			// the row offset of that dimension's label line.
			for (int i = 0; i < m_DB.Cubes[m_strCube].Dimensions.Count; i++)
			{
				switch (m_pPivot.Dimensions[m_DB.Cubes[m_strCube].Dimensions[i].Id].Position)
				{
					case ReportDimensionType.Page:
						m_kvplPageDims.Add(new KeyValuePair<ExcelReportDimension, int>(m_pPivot.Dimensions[m_DB.Cubes[m_strCube].Dimensions[i].Id], i));
						break;
					case ReportDimensionType.Column:
						m_kvplColumnDims.Add(new KeyValuePair<ExcelReportDimension, int>(m_pPivot.Dimensions[m_DB.Cubes[m_strCube].Dimensions[i].Id], i));
						break;
					default:
						m_kvplRowDims.Add(new KeyValuePair<ExcelReportDimension, int>(m_pPivot.Dimensions[m_DB.Cubes[m_strCube].Dimensions[i].Id], i));
						break;
				}
			}
			// Page dimensions keep cube order; only the column and row axes are reordered by
			// stacked index.
			m_kvplColumnDims = OrderDimList(m_kvplColumnDims);
			m_kvplRowDims = OrderDimList(m_kvplRowDims);
			ExpandDimensionMembers();

			RenderPageDimensions();
			try
			{
				RenderRowHeaders();
			}
			catch (Exception exc)
			{
				eToThrow = exc;
			}
			try
			{
				RenderColumnHeaders();
			}
			catch (Exception exc)
			{
				eToThrow = exc;
			}

			RenderSliceFormula();

			if (eToThrow != null)
			{
				throw eToThrow;
			}
		}

		/// <summary>
		/// order the dimensions list by stacked index
		/// note that stacked index is 1-based
		/// </summary>
		/// <param name="lkvpDims">unordered list</param>
		/// <returns>ordered list</returns>
		private List<KeyValuePair<ExcelReportDimension, int>> OrderDimList(List<KeyValuePair<ExcelReportDimension, int>> lkvpDims)
		{
			KeyValuePair<ExcelReportDimension, int>[] kvaOuput = new KeyValuePair<ExcelReportDimension, int>[lkvpDims.Count];
			foreach (KeyValuePair<ExcelReportDimension, int> kvpDim in lkvpDims)
			{
				// Stacked indexes on an axis must run 1..n with no gaps. A duplicate overwrites an
				// earlier entry, a gap leaves an empty pair, and an index beyond n throws.
				kvaOuput[kvpDim.Key.iStackedIndex - 1] = kvpDim;
			}
			return new List<KeyValuePair<ExcelReportDimension, int>>(kvaOuput);
		}

		/// <summary>
		/// ensure that all dimensions are populated
		/// </summary>
		private void ExpandDimensionMembers()
		{
			// Only the table and read/write types write member labels, so only they need every
			// subset filled.
			if (m_stType != SliceType.Pivot)
			{
				for (int i = 0; i < m_pPivot.Dimensions.Count; i++)
				{
					m_pPivot.Dimensions[i].PopulateSubset();
				}
			}
		}

		/// <summary>
		/// render all page dimensions
		/// </summary>
		private void RenderPageDimensions()
		{
			for (int i = 0; i < m_kvplPageDims.Count; i++)
			{
				// An existing single-cell display range is reused; otherwise a label and its
				// formula are written beside the data corner and that cell becomes the display
				// range.
				if ((m_kvplPageDims[i].Key.DisplayRange != null) && (m_kvplPageDims[i].Key.DisplayRange.Cells.Count == 1))
				{
					// we have a named range to work with
					m_kvplPageDims[i].Key.DisplayRange.Formula = "=OLAPMember(" + m_strOLAPOpenLocation + ",\"" + m_kvplPageDims[i].Key.Id + "\",\"" +
						m_kvplPageDims[i].Key.PageMember.Id + "\"," + m_strCubeLocation + ")";
				}
				else
				{
					// no named range; put the labels in
					m_rDataCorner.get_Offset(1 + m_kvplPageDims[i].Value, 1).Value2 = m_kvplPageDims[i].Key.Id;
					m_rDataCorner.get_Offset(1 + m_kvplPageDims[i].Value, 2).Formula = "=OLAPMember(" + m_strOLAPOpenLocation + ",\"" +
						m_kvplPageDims[i].Key.Id + "\",\"" + m_kvplPageDims[i].Key.PageMember.Id + "\"," + m_strCubeLocation + ")";
					m_kvplPageDims[i].Key.DisplayRange = m_rDataCorner.get_Offset(1 + m_kvplPageDims[i].Value, 2);
				}
			}
		}

		/// <summary>
		/// render all row dimensions
		/// </summary>
		private void RenderRowHeaders()
		{
			int i;
			int j = 0;
			int k = 1;
			int l = 1;
			string strTopLeftRef, strBottomRightRef;
			// This is the number of sheet rows left below the header block. For example, with
			// 1048576 rows, the corner in row 1, 2 column dimensions and 6 dimensions, the ceiling
			// is 1048567.
			int iColCeiling = m_rDataCorner.Worksheet.Rows.Count + 1 - (m_rDataCorner.Row + m_kvplColumnDims.Count + 2 + m_pPivot.Dimensions.Count);

			for (int o = 0; o < m_kvplRowDims.Count; o++)
			{
				if (m_stType == SliceType.Pivot)
				{
					if ((m_kvplRowDims[o].Key.DisplayRange != null) && (m_kvplRowDims[o].Key.DisplayRange.Cells.Count == 1))
					{
						m_kvplRowDims[o].Key.DisplayRange.Value2 = "Rows(" + (o + 1) + "):" + ReportDimension.FormatMemberSelection(m_kvplRowDims[o].Key, false);
					}
					else
					{
						m_rDataCorner.get_Offset(1 + m_kvplRowDims[o].Value, 1).Value2 = m_kvplRowDims[o].Key.Id;
						m_rDataCorner.get_Offset(1 + m_kvplRowDims[o].Value, 2).Value2 = "Rows(" + (o + 1) + "):" + ReportDimension.FormatMemberSelection(m_kvplRowDims[o].Key, false);
						m_kvplRowDims[o].Key.DisplayRange = m_rDataCorner.get_Offset(1 + m_kvplRowDims[o].Value, 2);
					}
				}
				else
				{
					// work out if we need to dummy in some text instead of a range reference
					if ((m_kvplRowDims[o].Key.DisplayRange != null) && (m_kvplRowDims[o].Key.DisplayRange.Cells.Count == 1))
					{
						m_kvplRowDims[o].Key.DisplayRange.Value2 = "Along Rows(" + (o + 1) + ")";
					}
					else
					{
						m_rDataCorner.get_Offset(1 + m_kvplRowDims[o].Value, 1).Value2 = m_kvplRowDims[o].Key.Id;
						m_rDataCorner.get_Offset(1 + m_kvplRowDims[o].Value, 2).Value2 = "Along Rows(" + (o + 1) + ")";
					}
				}

				// work out the current multiplier
				m_iMultiplier = 1;
				for (int i2 = o + 1; i2 < m_kvplRowDims.Count; i2++)
				{
					m_iMultiplier *= m_kvplRowDims[i2].Key.Members.Count;
				}
				// An empty inner dimension would make every span zero, so it is treated as 1.
				if (m_iMultiplier == 0)
				{
					m_iMultiplier = 1;
				}
				// work out bottommost row of the slice, for reference in the GRIDOLAP formula
				if (o == 0)
				{
					// The outermost dimension fixes the total height. For example, 5 members times
					// a multiplier of 12 gives 60 rows.
					m_iBottomRow = m_kvplRowDims[o].Key.Members.Count * m_iMultiplier;
				}

				// if this is table, the output is easy
				// if it's a slice, one of its dimensions might be read-write
				if ((m_stType == SliceType.Table) || (m_stType == SliceType.ReadWrite))
				{
					// if this is not the top row dimension
					if (o > 0)
					{
						// k is how many times this dimension's block repeats: the product of the
						// member counts of all outer dimensions.
						k *= m_kvplRowDims[o - 1].Key.Members.Count;
					}
					// Writing stops at iColCeiling, so an oversized slice is rendered only partly
					// before the exception below.
					for (i = 0; i < k; i++)
					{
						for (j = 0; (j < m_kvplRowDims[o].Key.Members.Count) && (((j * m_iMultiplier) + (i * l)) < iColCeiling); j++)
						{
							// The leading apostrophe makes Excel store the member id as text.
							m_rDataCorner.get_Offset(2 + m_kvplColumnDims.Count + m_pPivot.Dimensions.Count + (j * m_iMultiplier) + (i * l), o).Value2 = "'" + m_kvplRowDims[o].Key.Members[j].Id;
							// Every row of a span holds the member id so references along the
							// column see a value in each row. The ";;;" format hides the repeats
							// so each id appears once per block.
							for (int i2 = 1; (i2 < m_iMultiplier) && ((j * m_iMultiplier) + (i * l) + i2 < iColCeiling); i2++)
							{
								m_rDataCorner.get_Offset(2 + m_kvplColumnDims.Count + m_pPivot.Dimensions.Count + (j * m_iMultiplier) + (i * l) + i2, o).Value2 = "'" + m_kvplRowDims[o].Key.Members[j].Id;
								m_rDataCorner.get_Offset(2 + m_kvplColumnDims.Count + m_pPivot.Dimensions.Count + (j * m_iMultiplier) + (i * l) + i2, o).NumberFormat = ";;;";
							}
						}
					}
					if (m_stType == SliceType.ReadWrite)
					{
						// The row is relative and the column absolute, so the read/write formula
						// copied down the grid picks up each row's member.
						strTopLeftRef = m_rDataCorner.get_Offset(2 + m_kvplColumnDims.Count + m_pPivot.Dimensions.Count, o).get_Address(false, true, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);
						m_kvplRowDims[o].Key.RefAddress = strTopLeftRef + ":" + strTopLeftRef;
					}
					else
					{
						strTopLeftRef = m_rDataCorner.get_Offset(2 + m_kvplColumnDims.Count + m_pPivot.Dimensions.Count, o).get_Address(true, true, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);
						int iFinalRow = m_iBottomRow < iColCeiling ? 1 + m_kvplColumnDims.Count + m_pPivot.Dimensions.Count + i * (j * m_iMultiplier) : iColCeiling;
						strBottomRightRef = m_rDataCorner.get_Offset(iFinalRow, o).get_Address(true, true, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);
						m_kvplRowDims[o].Key.RefAddress = strTopLeftRef + ":" + strBottomRightRef;
					}
					l = m_iMultiplier;
				}
			}
			// The bottom row is clamped before throwing so the slice formula built afterwards
			// stays inside the sheet.
			if (m_iBottomRow > iColCeiling)
			{
				// a finite number of rows were rendered. *sigh*
				string strError = "The slice you selected contains " + m_iBottomRow + " rows, but your Excel sheet is limited to another " + iColCeiling + " rows.";
				m_iBottomRow = iColCeiling;
				throw new Exception(strError);
			}
		}

		/// <summary>
		/// render all column dimensions
		/// </summary>
		private void RenderColumnHeaders()
		{
			int i;
			int j = 0;
			int k = 1;
			int l = 1;
			string strTopLeftRef, strBottomRightRef;
			// This is the number of sheet columns left to the right of the row header columns.
			int iColCeiling = m_rDataCorner.Worksheet.Columns.Count + 1 - (m_rDataCorner.Column + m_kvplRowDims.Count);

			for (int o = 0; o < m_kvplColumnDims.Count; o++)
			{
				if (m_stType == SliceType.Pivot)
				{
					if ((m_kvplColumnDims[o].Key.DisplayRange != null) && (m_kvplColumnDims[o].Key.DisplayRange.Cells.Count == 1))
					{
						m_kvplColumnDims[o].Key.DisplayRange.Value2 = "Columns(" + (o + 1) + "):" + ReportDimension.FormatMemberSelection(m_kvplColumnDims[o].Key, false);
					}
					else
					{
						m_rDataCorner.get_Offset(1 + m_kvplColumnDims[o].Value, 1).Value2 = m_kvplColumnDims[o].Key.Id;
						m_rDataCorner.get_Offset(1 + m_kvplColumnDims[o].Value, 2).Value2 = "Columns(" + (o + 1) + "):" + ReportDimension.FormatMemberSelection(m_kvplColumnDims[o].Key, false);
						m_kvplColumnDims[o].Key.DisplayRange = m_rDataCorner.get_Offset(1 + m_kvplColumnDims[o].Value, 2);
					}
				}
				else
				{
					// work out if we need to dummy in some text instead of a range reference
					if ((m_kvplColumnDims[o].Key.DisplayRange != null) && (m_kvplColumnDims[o].Key.DisplayRange.Cells.Count == 1))
					{
						m_kvplColumnDims[o].Key.DisplayRange.Value2 = "Along Columns(" + (o + 1) + ")";
					}
					else
					{
						m_rDataCorner.get_Offset(1 + m_kvplColumnDims[o].Value, 1).Value2 = m_kvplColumnDims[o].Key.Id;
						m_rDataCorner.get_Offset(1 + m_kvplColumnDims[o].Value, 2).Value2 = "Along Columns(" + (o + 1) + ")";
					}
				}

				// work out the current multiplier
				m_iMultiplier = 1;
				// This works the same as the row multiplier, counted in columns.
				for (int i2 = o + 1; i2 < m_kvplColumnDims.Count; i2++)
				{
					m_iMultiplier *= m_kvplColumnDims[i2].Key.Members.Count;
				}
				if (m_iMultiplier == 0)
				{
					m_iMultiplier = 1;
				}
				// work out rightmost column of the slice, for reference in the GRIDOLAP formula
				if (o == 0)
				{
					m_iColRight = m_kvplColumnDims[o].Key.Members.Count * m_iMultiplier;
				}

				// if this is table, the output is easy
				// if it's a slice, one of its dimensions might be read-write
				if ((m_stType == SliceType.Table) || (m_stType == SliceType.ReadWrite))
				{
					// if this is not the top column dimension
					if (o > 0)
					{
						k *= m_kvplColumnDims[o - 1].Key.Members.Count;
					}
					for (i = 0; i < k; i++)
					{
						// Writing stops at iColCeiling, so an oversized slice is rendered only
						// partly before the exception below.
						for (j = 0; (j < m_kvplColumnDims[o].Key.Members.Count) && ((j * m_iMultiplier) + (i * l) < iColCeiling); j++)
						{
							m_rDataCorner.get_Offset(2 + m_pPivot.Dimensions.Count + o, m_kvplRowDims.Count + (j * m_iMultiplier) + (i * l)).Value2 = "'" + m_kvplColumnDims[o].Key.Members[j].Id;
							for (int i2 = 1; (i2 < m_iMultiplier) && ((j * m_iMultiplier) + (i * l) + i2 < iColCeiling); i2++)
							{
								m_rDataCorner.get_Offset(2 + m_pPivot.Dimensions.Count + o, m_kvplRowDims.Count + (j * m_iMultiplier) + (i * l) + i2).Value2 = "'" + m_kvplColumnDims[o].Key.Members[j].Id;
								m_rDataCorner.get_Offset(2 + m_pPivot.Dimensions.Count + o, m_kvplRowDims.Count + (j * m_iMultiplier) + (i * l) + i2).NumberFormat = ";;;";
							}
						}
					}
					if (m_stType == SliceType.ReadWrite)
					{
						// The column is relative and the row absolute, so the read/write formula
						// copied across picks up each column's member.
						strTopLeftRef = m_rDataCorner.get_Offset(2 + m_pPivot.Dimensions.Count + o, m_kvplRowDims.Count).get_Address(true, false, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);
						m_kvplColumnDims[o].Key.RefAddress = strTopLeftRef + ":" + strTopLeftRef;
					}
					else
					{
						strTopLeftRef = m_rDataCorner.get_Offset(2 + m_pPivot.Dimensions.Count + o, m_kvplRowDims.Count).get_Address(true, true, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);
						int iFinalColumn = m_iColRight < iColCeiling ? i * (j * m_iMultiplier) + m_kvplRowDims.Count - 1 : iColCeiling;
						strBottomRightRef = m_rDataCorner.get_Offset(2 + m_pPivot.Dimensions.Count + o, iFinalColumn).get_Address(true, true, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);
						m_kvplColumnDims[o].Key.RefAddress = strTopLeftRef + ":" + strBottomRightRef;
					}
					l = m_iMultiplier;
				}
			}
			// The width is clamped before throwing so the pivot range built afterwards stays
			// inside the sheet.
			if (m_iColRight > iColCeiling)
			{
				// a finite number of columns were rendered. *sigh*
				string strError = "The slice you selected contains " + m_iColRight + " columns, but your Excel sheet is limited to another " + iColCeiling + " columns.";
				m_iColRight = iColCeiling;
				throw new Exception(strError);
			}
		}

		/// <summary>
		/// render this slice's formula
		/// </summary>
		private void RenderSliceFormula()
		{
			string strRefsToAppend = "";
			for (int i = 0; i < m_DB.Cubes[m_strCube].Dimensions.Count; i++)
			{
				// References are appended in cube dimension order, which is the argument order the
				// OLAP functions receive.
				strRefsToAppend += "," + m_pPivot.Dimensions[m_DB.Cubes[m_strCube].Dimensions[i].Id].RefAddress;
			}
			if (m_stType == SliceType.Table)
			{
				if (m_rFormulaCorner == null)
				{
					m_rFormulaCorner = m_rDataCorner.get_Offset(1 + m_pPivot.Dimensions.Count, 0);
				}
				m_rFormulaCorner.Formula = "=OLAPTable(" + m_strOLAPOpenLocation + "," + m_strCubeLocation + strRefsToAppend + ")";
			}
			else if (m_stType == SliceType.Pivot)
			{
				string strRange;
				strRange = m_rDataCorner.get_Offset(2 + m_pPivot.Dimensions.Count, 0).get_Address(true, true, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value) + ":";
				// The right edge is clamped to the last sheet column.
				int iColRight = m_rDataCorner.Column + m_kvplRowDims.Count + m_iColRight - 1 < m_rDataCorner.Worksheet.Columns.Count ? m_iColRight + m_kvplRowDims.Count - 1 : m_rDataCorner.Worksheet.Columns.Count - m_rDataCorner.Column;
				// The bottom edge is clamped to the last sheet row.
				int iRowBottom = m_rDataCorner.Row + 1 + m_pPivot.Dimensions.Count + m_kvplColumnDims.Count + m_iBottomRow < m_rDataCorner.Worksheet.Rows.Count ? 1 + m_pPivot.Dimensions.Count + m_kvplColumnDims.Count + m_iBottomRow : m_rDataCorner.Worksheet.Rows.Count - m_rDataCorner.Row;
				// These floors keep the range at least one column wide and one row below the
				// header block even when an axis is empty.
				iColRight = iColRight > 0 ? iColRight : 1;
				iRowBottom = iRowBottom > 2 + m_pPivot.Dimensions.Count ? iRowBottom : 3 + m_pPivot.Dimensions.Count;
				strRange += m_rDataCorner.get_Offset(iRowBottom, iColRight).get_Address(true, true, Excel.XlReferenceStyle.xlA1, false, System.Reflection.Missing.Value);
				string strGridParams = m_pPivot.GridParams.bHideEmptyRows ? "1," : "0,";
				strGridParams += m_pPivot.GridParams.bHideEmptyCols ? "1," : "0,";
				strGridParams += "\"" + m_pPivot.GridParams.strRowConstraints + "\",";
				strGridParams += "\"" + m_pPivot.GridParams.strColumnConstraints + "\",";
				// Each flag pair is packed into one number: 1 deletes empties and 2 displays
				// member ids, so both together give 3.
				strGridParams += (m_pPivot.bDeleteEmptyRows ? 1 : 0) + (m_pPivot.GridParams.bDisplayRowMemberIDs ? 2 : 0) + ",";
				strGridParams += (m_pPivot.bDeleteEmptyCols ? 1 : 0) + (m_pPivot.GridParams.bDisplayColumnMemberIDs ? 2 : 0);

				if (m_rFormulaCorner == null)
				{
					m_rFormulaCorner = m_rDataCorner.get_Offset(1 + m_pPivot.Dimensions.Count, 0);
				}
				m_rFormulaCorner.Formula = "=OLAPPivot(" + m_strOLAPOpenLocation + "," + m_strCubeLocation + "," + strRange + "," + strGridParams + strRefsToAppend + ")";
			}
			else if (m_stType == SliceType.ReadWrite)
			{
				// write the formula
				string strReadWriteFormula = "=OLAPReadWrite(" + m_strOLAPOpenLocation + "," + m_strCubeLocation + strRefsToAppend + ")";
				// The formula goes in the first data cell, just below the column headers and right
				// of the row headers.
				m_rFormulaCorner = m_rDataCorner.get_Offset(2 + m_pPivot.Dimensions.Count + m_kvplColumnDims.Count, m_kvplRowDims.Count);
				m_rFormulaCorner.Formula = strReadWriteFormula;
				// Copy and paste-formulas go through the clipboard. The mixed references set in
				// the header renderers make each pasted cell point at its own row and column
				// members.
				m_rFormulaCorner.Copy();
				m_rFormulaCorner.get_Resize(m_iBottomRow, m_iColRight > 0 ? m_iColRight : 1).PasteSpecial(Excel.XlPasteType.xlPasteFormulas, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone, true, false);
			}
		}
	}
}

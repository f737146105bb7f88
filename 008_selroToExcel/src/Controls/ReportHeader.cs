/*
 * Keeps the header state for one axis of ReportGrid and writes header text into a two-dimensional
 * array. A header is filled either from a report header or from table data. The report path builds
 * a tree of header rows clipped to a start and end index, while the table data path only fixes the
 * width. The render helpers fill rectangular blocks of the shared array, and
 * HorizontalReportHeader lays each level of each header row out as one array row, placing cells
 * left to right.
 */
using System;
using System.Collections;
using Hashtable = System.Collections.Specialized.OrderedDictionary;
using CommonInterfaces = selroTo.ReportingObjects;

namespace selroTo.Excel.Controls
{
	using Excel = Microsoft.Office.Interop.Excel;

	/// <summary>
	/// Summary description for ReportHeader.
	/// </summary>
	public abstract class BaseReportHeader
	{


		private ReportGrid parentReportGrid;
		private CommonInterfaces.IReport report;
		private CommonInterfaces.Header innerHeader;
		private int headerWidth;
		/// <summary>
		/// True when filled from a common header, false when filled from a segment's non-common
		/// header.
		/// </summary>
		private bool isCommonHeader;
		private bool m_bDisplayMemberIDs;
		private CommonInterfaces.ReportDimensions repDims;
		private ArrayList headerRows;

		public abstract void SetData(TableData tableData, int maxSize);
		public abstract void Render(Excel.Range range);

		public BaseReportHeader(ReportGrid reportGrid)
		{
			this.parentReportGrid = reportGrid;

			report = null;
			innerHeader = null;
			headerWidth = 0;
			isCommonHeader = false;
			m_bDisplayMemberIDs = false;
			repDims = null;
			headerRows = null;
		}

		#region PROPERTIES
		protected ReportGrid ParentReportGrid { get { return parentReportGrid; } }
		protected CommonInterfaces.IReport Report { get { return report; } }
		protected CommonInterfaces.ReportDimensions ReportDimensions { get { return repDims; } }
		protected internal ArrayList HeaderRows { get { return headerRows; } }
		internal bool IsCommonHeader { get { return isCommonHeader; } }
		internal bool DisplayMemberIDs { get { return m_bDisplayMemberIDs; } }
		public bool IsEmpty { get { return innerHeader.Width == 0; } }
		public bool HasHeader { get { return HeaderRows != null; } }
		/// <summary>
		/// Returns -1 when there are no header rows, else the total number of levels. Rows with
		/// MaxLocalLevel 0 and 1 give 1 + 2 = 3.
		/// </summary>
		public int MaxLevel
		{
			get
			{
				int maxLevel = -1;
				if (HasHeader)
				{
					maxLevel = 0;
					foreach(CommonInterfaces.HeaderRow headerRow in HeaderRows)
						maxLevel += headerRow.MaxLocalLevel + 1;
					
				}
				return maxLevel;
			}
		}
		internal CommonInterfaces.Header InnerHeader { get { return innerHeader; } }
		public int Width { get { return headerWidth; } }
		#endregion

		public void SetData(CommonInterfaces.IReport report, CommonInterfaces.Header header, int startIndex, int endIndex, bool bDisplayMemberIDs)
		{
			m_bDisplayMemberIDs = bDisplayMemberIDs;
			this.isCommonHeader = true;
			SetInnerData(report, header, startIndex, endIndex);
		}

		public void SetData(CommonInterfaces.IReport report, CommonInterfaces.Segment segment, int startIndex, int endIndex,bool bDisplayMemberIDs)
		{
			m_bDisplayMemberIDs = bDisplayMemberIDs;
			this.isCommonHeader = false;
			SetInnerData(report, segment.NonCommonHeader, startIndex, endIndex);
		}

		/// <summary>
		/// Only the width is set here; header rows are left as they are. The first matching entry
		/// with more than one member sets the width, and any later smaller count lowers it, so
		/// counts 3, 5, 2 give 2. The result is then kept within 1 and maxSize.
		/// </summary>
		protected void SetData(TableData tableData, int maxSize, CommonInterfaces.ReportDimensionType dimsType)
		{
			headerWidth = 0;
			foreach (System.Collections.DictionaryEntry de in tableData)
			{
				TableDataEntry entry = tableData[(string)de.Key];
				if (entry.DimensionType == dimsType)
				{
					int currentHeaderWidth = entry.Members.Length;
					if (( headerWidth == 0 && currentHeaderWidth > 1) || ( headerWidth > currentHeaderWidth))
						headerWidth = currentHeaderWidth;
				}
			}

			if (headerWidth > maxSize)
				headerWidth = maxSize;
			else if (headerWidth < 1)
				headerWidth = 1;
		}

		private void SetInnerData(CommonInterfaces.IReport report, CommonInterfaces.Header header, int startIndex, int endIndex)
		{
			this.report = report;

			innerHeader = header;
			
			// Header rows are built for the index range, and the header's dimensions are kept only
			// when rows were built.
			headerRows = header.MakeHeaderTree(startIndex, endIndex);
			repDims = (headerRows == null) ? null : header.Dimensions;

			if (header.IsEmpty)
				headerWidth = 1;
			else
			{
				// The width is the smaller of the range length and the header's width, so a range
				// of 0 to 256 over a header of width 10 gives 10.
				int currRealLeafsCount = endIndex - startIndex;
				headerWidth = (currRealLeafsCount > header.Width) ? header.Width : currRealLeafsCount;
			}

		}
		#region general functions to render header cell text
		public virtual void RenderHeaderCellText(Excel.Range range, object[,] rangeData, CommonInterfaces.HeaderCell cell, int idxRow, int idxCol, int width, int height)
		{
			RenderHeaderCellText(range, rangeData, cell, idxRow, idxCol, width, height, false);
		}
		public virtual void RenderHeaderCellText(Excel.Range range, object[,] rangeData, string text, int idxRow, int idxCol, int width, int height)
		{
			RenderHeaderCellText(range, rangeData, text, idxRow, idxCol, width, height, false);
		}
		
		public virtual void RenderHeaderCellText(Excel.Range range, object[,] rangeData, CommonInterfaces.HeaderCell cell, int idxRow, int idxCol, int width, int height, bool withSuffix)
		{
			string text = DisplayMemberIDs ? cell.MemberId : cell.MemberName;
			// The leading apostrophe makes Excel keep the value as text instead of reading it as a
			// number or formula.
			text = "'" + text;
			
			RenderHeaderCellText(range, rangeData, text, idxRow, idxCol, width, height, withSuffix);
		}
		public virtual void RenderHeaderCellText(Excel.Range range, object[,] rangeData, string text, int idxRow, int idxCol, int width, int height, bool withSuffix)
		{
			if (withSuffix)
				text = "[Total] " + text;

			
			// Fills a height by width block starting at (idxRow, idxCol), clipped to the array
			// bounds so spans past the range are cut off.
			for (int i = 0; i < height && (idxRow + i) < rangeData.GetLength(0); i++)
			{
				for (int j = 0; j < width && (idxCol + j) < rangeData.GetLength(1); j++)
				{
					rangeData[idxRow + i, idxCol + j] = text;
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// Summary description for HorizontalReportHeader.
	/// </summary>
	public class HorizontalReportHeader: BaseReportHeader
	{
		public HorizontalReportHeader(ReportGrid reportGrid)
			: base(reportGrid)
		{
		}

		public override void SetData(TableData tableData, int maxSize)
		{
			//Horizontal header
			SetData(tableData, maxSize, CommonInterfaces.ReportDimensionType.Column);
		}

		public override void Render(Excel.Range range)
		{
			if (HasHeader && MaxLevel > 0)
			{
				object[,] rangeData = ParentReportGrid.GetRangeDataArray(range);

				int startRow = 0;
				foreach (CommonInterfaces.HeaderRow headerRow in HeaderRows)
				{
					// Each local level of each header row takes one array row.
					for (int indexLocalLevel = 0; indexLocalLevel <= headerRow.MaxLocalLevel; indexLocalLevel ++ )
					{
						int startColumn = 0;
						ArrayList nodesOnLevel = headerRow.GetCellsByLevel(indexLocalLevel);

						foreach(CommonInterfaces.HeaderCell cell in nodesOnLevel)
						{
							// Slots already filled by cells spanning down from an earlier level
							// are skipped, and a cell past the header width ends the level.
							while (rangeData[startRow, startColumn] != null)
								startColumn ++;
							
							if (cell.RelativeIndex >= Width)
								break;
							
							int cellWidth = cell.Width;
							int cellHeight = cell.Height;

							// если на макете выделено поле, которого нет, но в нем есть фиктивная ячейка, то
							// вместо него показать фиктивную
							if (cell.HasFictive && !cell.Tag && (cell.Width + cell.RelativeIndex < Width))
							{
								// The cell is marked, moved one level down and skipped here; the
								// Tag check makes this happen at most once per cell.
								cell.Tag = true;
								cell.LocalLevel += 1; 
								continue;
							}
							
							// A fictive cell also spans its original cell's width.
							if (cell.Fictive)
								cellWidth += cell.OriginalCell.Width;
							
							// if cell is null, then default page
							if (cell.Node == null)
							{
								// Without a node, the original cell supplies the text if there is
								// one; otherwise the block is filled with an empty string.
								CommonInterfaces.HeaderCell pageMemberCell = cell.OriginalCell;
								if (pageMemberCell == null)
									RenderHeaderCellText (range, rangeData, string.Empty, startRow, startColumn, cellWidth, cellHeight);
								else
									RenderHeaderCellText (range, rangeData, pageMemberCell, startRow, startColumn, cellWidth, cellHeight);
								
								startColumn += cellWidth;
							}
							else if (cell.Tag)
							{
								RenderHeaderCellText (range, rangeData, cell, startRow, startColumn, cellWidth, cellHeight);
								startColumn += cellWidth;
							}
							else
							{
								RenderHeaderCellText (range, rangeData, cell, startRow, startColumn, cellWidth, cellHeight);
								startColumn += cellWidth;
							}
						}
						startRow ++;
					}
				}

				range.Value2 = rangeData;
			}
		}
	}

}

/*
 * Renders the vertical header as the transpose of the horizontal layout. Each local level of each
 * header row takes one array column, and cells are stacked top to bottom, skipping rows already
 * filled by cells spanning from earlier levels.
 */
using System;
using System.Collections;
using Interop = selroTo.Api;
using CommonInterfaces = selroTo.ReportingObjects;

namespace selroTo.Excel.Controls
{
	using Excel = Microsoft.Office.Interop.Excel;

	/// <summary>
	/// Summary description for VerticalReportHeader.
	/// </summary>
	public class VerticalReportHeader: BaseReportHeader
	{
		public VerticalReportHeader(ReportGrid reportGrid)
			: base(reportGrid)
		{
		}

		public override void SetData(TableData tableData, int maxSize)
		{
			//Vertical header
			SetData(tableData, maxSize, CommonInterfaces.ReportDimensionType.Row);
		}

		public override void Render(Excel.Range range)
		{
			if (HasHeader && MaxLevel > 0)
			{

				object[,] rangeData = ParentReportGrid.GetRangeDataArray(range);
						
				
				int startColumn = 0;
				foreach (CommonInterfaces.HeaderRow headerRow in HeaderRows)
				{
					for (int indexLocalLevel = 0; indexLocalLevel <= headerRow.MaxLocalLevel; indexLocalLevel ++ )
					{
						int startRow = 0;
						ArrayList nodesOnLevel = headerRow.GetCellsByLevel(indexLocalLevel);
						foreach(CommonInterfaces.HeaderCell cell in nodesOnLevel)
						{
							while (rangeData[startRow, startColumn] != null)
								startRow ++;

							if (cell.RelativeIndex >= Width)
								break;

							// Cell extents are swapped here, so a cell's Width runs down the rows
							// and its Height across the columns.
							int cellWidth = cell.Height;
							int cellHeight = cell.Width;

							// если на макете выделено поле, которого нет, но в нем есть фиктивная ячейка, то
							// вместо него показать фиктивную
							if (cell.HasFictive && !cell.Tag && (cell.Width + cell.RelativeIndex < Width))
							{
								// As in the horizontal header, a cell with a fictive child is
								// marked, moved down one level and skipped once.
								cell.Tag = true;
								cell.LocalLevel +=1; 
								continue;
							}
							
							// A fictive cell extends downward by its original cell's width.
							if (cell.Fictive)
								cellHeight += cell.OriginalCell.Width;

							// if cell is null, then default page
							if (cell.Node == null)
							{
								CommonInterfaces.HeaderCell pageMemberCell = cell.OriginalCell;
								if (pageMemberCell == null)
									RenderHeaderCellText (range, rangeData, string.Empty, startRow, startColumn, cellWidth, cellHeight);
								else
									RenderHeaderCellText (range, rangeData, pageMemberCell, startRow, startColumn, cellWidth, cellHeight);

								startRow += cellHeight;
							}
								
							else if (cell.Tag)
							{
								RenderHeaderCellText (range, rangeData, cell, startRow, startColumn, cellWidth, cellHeight);
								startRow += cellHeight;
							}
							else
							{
								RenderHeaderCellText (range, rangeData, cell, startRow, startColumn, cellWidth, cellHeight);
								startRow += cellHeight;
							}
						}
						startColumn ++;
					}
				}

				// The whole array is written to the range in one Value2 assignment.
				range.Value2 = rangeData;
			}
		}
	}
}

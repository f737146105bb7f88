/*
 * Builds a report grid from either a report or table data and writes it into an Excel range.
 * DataBind sets up both headers and adds one cell per row and column slot in row-major order. It
 * then describes every cube dimension as a column, row or page TableDimension and reads all fact
 * data from the cube in one call. Render fills the header and data ranges, each through a
 * two-dimensional array assigned to Value2 in one step. DataBind has to run before Render, because
 * Render relies on the cells, fact data and header widths it leaves behind.
 */
using System;
using System.Collections;
using CommonInterfaces = selroTo.ReportingObjects;
using selroTo.Api;
// Interop
using Interop = selroTo.Api;


namespace selroTo.Excel.Controls
{
	using Excel = Microsoft.Office.Interop.Excel;

	/// <summary>
	/// Summary description for ReportGrid.
	/// </summary>
	public class ReportGrid
	{

		#region Private members
		/// <summary>
		/// Upper bounds for the horizontal and vertical header widths, passed as the end index when
		/// the headers are filled.
		/// </summary>
		private int maxWidth;
		private int maxHeight;
		private CommonInterfaces.IReport report;
		private HorizontalReportHeader horzHeader;
		private VerticalReportHeader vertHeader;
		private Interop.FactData[] factData;
		/// <summary>
		/// Cells in row-major order; the report path may hold null placeholders for slots that get
		/// no data.
		/// </summary>
		private ArrayList cells;
		#endregion
		public ReportGrid(int iMaxWidth, int iMaxHeight)
		{
			report = null;
			horzHeader = new HorizontalReportHeader(this);
			vertHeader = new VerticalReportHeader(this);
			factData = null;
			cells = null;

			this.maxWidth = iMaxWidth;
			this.maxHeight = iMaxHeight;
		}

		#region PROPERTIES
		public CommonInterfaces.IReport Report { get { return report; } }
		public HorizontalReportHeader HorizontalHeader { get { return horzHeader; } }
		public VerticalReportHeader VerticalHeader { get { return vertHeader; } }
		public Interop.FactData[] FactData { get { return factData; } }
		public ArrayList FactPoints { get { return cells; } }
		#endregion

				
		/// <summary>
		/// Only the first segment is used. CommonAxisPos decides which axis shows the common header
		/// and which shows the segment's own header.
		/// </summary>
		public void DataBind(CommonInterfaces.IReport report)
		{
			int width = maxWidth;
			int height = maxHeight;

			CommonInterfaces.Segment segment = report.Segments[0];

			ArrayList refDims = new ArrayList();

			this.report = report;
			cells = new ArrayList();
			if(report.CommonAxisPos == CommonInterfaces.ReportDimensionType.Column)
			{
				HorizontalHeader.SetData(report, report.CommonHeader, 0, width, report.GridParams.bDisplayColumnMemberIDs);
				VerticalHeader.SetData(report, report.Segments[0], 0, height, report.GridParams.bDisplayRowMemberIDs);
			}
			else if(report.CommonAxisPos == CommonInterfaces.ReportDimensionType.Row)
			{
				HorizontalHeader.SetData(report, report.Segments[0], 0, width, report.GridParams.bDisplayColumnMemberIDs);
				VerticalHeader.SetData(report, report.CommonHeader, 0, height, report.GridParams.bDisplayRowMemberIDs);
			}

			if (HorizontalHeader.Width > 0 && VerticalHeader.Width > 0)
			{
				for (int i = 0; i < VerticalHeader.Width; i++)
				{
					for (int j = 0; j < HorizontalHeader.Width; j++)
					{
						// When a non-empty common or non-common header reports zero width, a null
						// placeholder keeps the slot count in step without creating a cell.
						if ((!report.CommonHeader.IsEmpty || !segment.NonCommonHeader.IsEmpty) &&
							((!report.CommonHeader.IsEmpty && report.CommonHeader.Width == 0) ||
							 (!segment.NonCommonHeader.IsEmpty && segment.NonCommonHeader.Width == 0)))
						{
							cells.Add(null);
							continue;
						}
						
						ReportDataCell cell = new ReportDataCell(j, i, this, segment);
						cells.Add(cell);
					}
				}
				
				// One TableDimension per cube dimension, in the cube's dimension order, each
				// placed on a column, row or page axis.
				TableDimension[] tableDims = new TableDimension[report.Segments[0].Cube.Dimensions.Count];


				// fill TableDims
				int tableDimIndex = 0;
				foreach(Dimension d in report.Segments[0].Cube.Dimensions)
				{
					bool bIsHeaderDim = false;
					tableDims[tableDimIndex] = new TableDimension();
					if (HorizontalHeader.HeaderRows != null)
					{
						
						foreach(CommonInterfaces.HeaderRow headerdimension in HorizontalHeader.HeaderRows)
						{
							if (headerdimension.Dimension.Id == d.Id)
							{
								bIsHeaderDim = true;
								tableDims[tableDimIndex].fieldPosition = AxisType.Column;
								// Each top-level cell's member id is repeated once per leaf it
								// spans, giving one name per grid column. Top cells A of width 2
								// and B of width 1 give A, A, B.
								ArrayList cellsOnTop = headerdimension.GetOnTopCells();

								string [] memberId = new string[HorizontalHeader.Width];
								int memberIndex = 0;
								foreach(CommonInterfaces.HeaderCell hc in cellsOnTop)
								{
									for (int i = 0; i < hc.Width; i++)		
									{
										memberId[memberIndex++] = hc.MemberId;
									}
								}
								tableDims[tableDimIndex].memberNames = memberId;
								break;
							}
						}
					}
					// The vertical header is searched only if the dimension was not found on the
					// horizontal one.
					if (!bIsHeaderDim && VerticalHeader.HeaderRows != null)
					{
						
						foreach(CommonInterfaces.HeaderRow headerdimension in VerticalHeader.HeaderRows)
						{
							if (headerdimension.Dimension.Id == d.Id)
							{
								bIsHeaderDim = true;
								tableDims[tableDimIndex].fieldPosition = AxisType.Row;
								ArrayList cellsOnTop = headerdimension.GetOnTopCells();

								string [] memberId = new string[VerticalHeader.Width];
								int memberIndex = 0;
								foreach(CommonInterfaces.HeaderCell hc in cellsOnTop)
								{
									for (int i = 0; i < hc.Width; i++)		
									{
										memberId[memberIndex++] = hc.MemberId;
									}
								}
								tableDims[tableDimIndex].memberNames = memberId;
								break;
							}
						}
					}
					// A dimension on neither header becomes a page axis with the single page
					// member chosen in the segment's report dimensions.
					if (!bIsHeaderDim)
					{
						tableDims[tableDimIndex].fieldPosition = AxisType.Page;
						tableDims[tableDimIndex].memberNames = new string[1]{((Meta)report.Segments[0].ReportDimensions[d.Id].PageMember).Id};
					}

					tableDimIndex ++;
				}
				// RenderFactData hands these entries to the non-null cells one by one, in the
				// order the cells were added.
				factData = DataRetrieval.TableReadFromCube(report.Segments[0].Cube, tableDims);
			}
			else
				factData = new FactData[0];
		}

		/// <summary>
		/// In the table data variant there is no report and every slot gets a cell. Each cube
		/// dimension takes its axis and members straight from the table data entry for its id.
		/// </summary>
		public void DataBind(TableData tableData)
		{
			int width = maxWidth;
			int height = maxHeight;

			ArrayList pageDimensions = new ArrayList();

			report = null;
			cells = new ArrayList();

			HorizontalHeader.SetData(tableData, width);
			VerticalHeader.SetData(tableData, height);

			for (int i = 0; i < VerticalHeader.Width; i++)
			{
				for (int j = 0; j < HorizontalHeader.Width; j++)
				{
					ReportDataCell cell = new ReportDataCell(j, i, this, tableData);
					cells.Add(cell);
				}
			}

			TableDimension[] tableDims = new TableDimension[tableData.Count];

			// fill TableDims
			int tableDimIndex = 0;
			foreach(Dimension d in tableData.Cube.Dimensions)
			{
				TableDataEntry data = tableData[d.Id];
				tableDims[tableDimIndex] = new TableDimension();
				if (data.DimensionType == CommonInterfaces.ReportDimensionType.Column)
				{
					tableDims[tableDimIndex].fieldPosition = AxisType.Column;
					tableDims[tableDimIndex].memberNames = data.Members;
				}
				else if (data.DimensionType == CommonInterfaces.ReportDimensionType.Row)
				{
					tableDims[tableDimIndex].fieldPosition = AxisType.Row;
					tableDims[tableDimIndex].memberNames = data.Members;
				}
				else
				{
					tableDims[tableDimIndex].fieldPosition = AxisType.Page;
					tableDims[tableDimIndex].memberNames  = new string[1]{data.PageMember};
				}

				tableDimIndex ++;
			}

			factData = DataRetrieval.TableReadFromCube(tableData.Cube, tableDims);
		}


		/// <summary>
		/// Headers are written first, then the data block placed below and to the right of them.
		/// </summary>
		public void Render(Excel.Range range)
		{
			RenderHeaders(range);
			RenderFactData(GetDataRange(range));
		}

		public void RenderHeaders(Excel.Range range)
		{
			HorizontalHeader.Render(GetHorizontalHeaderRange(range));
			VerticalHeader.Render(GetVerticalHeaderRange(range));
		}

		public void RenderFactData(Excel.Range range)
		{
			int index = 0;
			int dataIndex = 0;

			Object[,] rangeArray = GetRangeDataArray(range);
		
			// Cells are taken in list order while index stays below cells.Count. Each cell writes
			// itself at its own indexes, so placement comes from the cell, not from i and j.
			for (int i = 0; i < VerticalHeader.Width; i++)
			{
				for (int j = 0; j <= HorizontalHeader.Width; j++)
				{
					if (index < cells.Count)
					{
						ReportDataCell cell = cells[index ++] as ReportDataCell;
						// If the fact data runs out before a cell, the whole range is set to
						// #ACCESS and nothing else is written.
						if (factData.Length <= dataIndex)
						{
							range.Value2 = "#ACCESS";
							return;
						}
						// Null placeholders consume no fact data entry, because dataIndex only
						// advances for real cells.
						if (cell != null)
						{
							dataIndex += cell.ParseFactData(factData, dataIndex);
							cell.Render(ref rangeArray);
						}
					}
				}
			}

			range.Value2 = rangeArray;
		}

		public Excel.Range GetDataRange(Excel.Range range)
		{
			// A header with no rows has MaxLevel -1, and both -1 and 0 map to row 1. Otherwise
			// data starts one row past MaxLevel, so MaxLevel 2 puts the first data row at 3.
			// Columns follow the vertical header the same way.
			int startRow = HorizontalHeader.MaxLevel;
			startRow = (startRow < 1) ? 1 : startRow + 1;
			int startCol = VerticalHeader.MaxLevel;
			startCol = (startCol < 1) ? 1 : startCol + 1;

			Excel.Range startPoint = range.get_Range(range.Cells[startRow, startCol],Type.Missing);
			// With no rows or no columns, only the single start cell is returned.
			if (VerticalHeader.Width <= 0 || HorizontalHeader.Width <= 0)
            {
                return startPoint;
            }
			
			return startPoint.get_Resize(VerticalHeader.Width, HorizontalHeader.Width);
		}

		public Excel.Range GetHorizontalHeaderRange(Excel.Range range)
		{
			int height = HorizontalHeader.MaxLevel;
			height = (height < 1) ? 1 : height + 1;
			// The horizontal header starts in row 1, one column past the vertical header's
			// dimensions, so two vertical dimensions put it in column 3.
			int startPoint = VerticalHeader.InnerHeader.Dimensions.Count + 1;

			Excel.Range startCellRange = range.get_Range(range.Cells[1, startPoint],Type.Missing);
            
			if (HorizontalHeader.Width <= 0)
            {
                return startCellRange;
            }

			return startCellRange.get_Resize(height, HorizontalHeader.Width);
		}
		
		public Excel.Range GetVerticalHeaderRange(Excel.Range range)
		{
			// Mirrors the horizontal case: it starts in column 1, one row past the horizontal
			// header's dimensions, and spans VerticalHeader.Width rows by the header height in
			// columns.
			int width = HorizontalHeader.InnerHeader.Dimensions.Count + 1;
			int height = VerticalHeader.MaxLevel;
			height = (height < 1) ? 1 : height + 1;

			Excel.Range startCellRange = range.get_Range(range.Cells[width, 1],Type.Missing);
           
			if (VerticalHeader.Width <= 0)
            {
                return startCellRange;
            }
			
			return startCellRange.get_Resize(VerticalHeader.Width, height);
		}

		public Object[,] GetRangeDataArray(Excel.Range range)
		{
			// Despite the names, iMaxCols holds the row count and iMaxRows the column count. The
			// array is therefore indexed [row, column] to match the range when assigned to Value2.
			int iMaxRows = range.Columns.Count;
			int iMaxCols = range.Rows.Count;
			Object[,] rangeArray = new Object[iMaxCols, iMaxRows];

			for (int i = 0; i < iMaxCols; i++)
			{
				for (int j = 0; j < iMaxRows; j++)
				{
					rangeArray[i, j] = null;
				}
			}

			return rangeArray;
		}

	}
}

/*
 * Turns an Excel cell formula into a report table over one cube. The constructor parses the
 * formula's parameters and resolves defined names. It pairs each cube dimension with a range
 * argument and chooses Page, Row or Column from that range's shape and from dimensions already
 * placed, widening a rectangle that marks where output starts. It then gives row and column
 * dimensions stacked indices by sheet position and fixes the target range. The remaining members
 * expose this state, compare two tables and clone one.
 */
using System;
using System.Collections.Generic;
using selroTo;
using selroTo.ReportingObjects;

using System.Reflection;
using System.Security.Permissions;
using selroTo.Api;

namespace selroTo.Excel.garroRen
{
	using Excel = Microsoft.Office.Interop.Excel;

	public class Table: ICloneable {
		
		internal selroTo.Api.Database m_DataBase;
		internal selroTo.Api.Cube m_Cube;
		internal Microsoft.Office.Interop.Excel.Range m_rTarget, m_rFormula;
		internal ExcelReportDimensions m_rDims;

		public Table(selroTo.Api.Database dbDatabase,
			Microsoft.Office.Interop.Excel.Range rFormula, string strDBKey, string strCube,
		params object[] Ks) {

			m_rFormula = rFormula;
			// Starts as the whole sheet's cells so that the later Cells[row, col] lookup gives a
			// sheet-absolute cell.
			m_rTarget = rFormula.Worksheet.Cells;
			
			// X holds the output column and Y the output row, both starting at 1, with a 1×1 size;
			// the branches below push them right and down past the dimension headers.
			System.Drawing.Rectangle rRect = new System.Drawing.Rectangle(m_rTarget.Column, m_rTarget.Row, 1, 1);
			
			m_DataBase = dbDatabase;
			m_Cube = m_DataBase.Cubes[strCube];
			
			string[] astrParts = null;
			Array values = null; 
			int iRow, iCol, iRows, iCols;
			bool bIsPivotColumn = false;
			// Argument index (into Ks) of each dimension added to m_rDims, in the same order.
			List<int> dimArgs = new List<int>();
			
			m_rDims = new ExcelReportDimensions();

			string strFormula = (string)rFormula.Formula;

			string[] astrParams = FormulaParam.ParseOLAPParamsFromFormula(strFormula);
			string strDimDef; 
			ExcelReportDimension reportDimension;
			
			string strVbaNameSheet = rFormula.Worksheet.Name;


			// Maps each defined name to its RefersToLocal text minus the first character, so a
			// name's target can be substituted for the formula parameter.
			Excel.Names namesDefinedNames = m_rFormula.Application.Names;
			
			Dictionary<string, string> dicNames = new Dictionary<string, string>();
			foreach (Excel.Name cName in namesDefinedNames)
				dicNames.Add(cName.Name, ((string)cName.RefersToLocal).Substring(1));

			// t1 walks the arguments in Ks (and the parsed parameters, offset by 2); iParam
			// advances only when a dimension is stored, so the loop ends once every cube dimension
			// has been paired.
			for(int t1 = 0, iParam = 0; iParam < m_Cube.Dimensions.Count;) {
								
				strDimDef = astrParams[t1 + 2];
			
				// The sheet-qualified key is tried first, so a name scoped to this sheet wins over
				// a workbook-level name.
				if (dicNames.ContainsKey(strVbaNameSheet + "!" + strDimDef))
					strDimDef = dicNames[strVbaNameSheet + "!" + strDimDef];
				else if (dicNames.ContainsKey(strDimDef))
					strDimDef = dicNames[strDimDef];
				// A parenthesis past the second character is read as a formula inside the name;
				// Excel evaluates it and the resulting range's R1C1 address replaces the
				// definition.
				if (strDimDef.IndexOf('(') > 1) { //This is a ref to a defined name that includes a function.
					strDimDef = ((Excel.Range)m_rFormula.Application.Evaluate(strDimDef)).get_Address(Missing.Value, Missing.Value, Excel.XlReferenceStyle.xlR1C1, Missing.Value, Missing.Value);
				}

				reportDimension = new ExcelReportDimension(m_Cube.Dimensions[iParam], strDimDef,(Excel._Application)m_rFormula.Application);

				// Throws when the arguments run out before every cube dimension has been paired.
				if (t1>=Ks.Length)
					throw new ReportingObjects.ReportException("exCantParsePivotDimExpr", reportDimension.Name);
				
				Excel.Range k = (Excel.Range)Ks[t1];

				List<CubeMember> mbrsResolved = null;
				// A definition with no ':' or ',' is a single member: its cell text is resolved
				// directly and the dimension becomes a Page dimension.
				if (strDimDef.IndexOf(':') == -1 && strDimDef.IndexOf(',') == -1) {
					CubeMember mbr;

					string myStryNew = null;
					try {
						// Value2 is cast to string; a non-string value throws and lands in the
						// catch, and an empty one also falls back to the cell's displayed Text.
						myStryNew = (string)((Excel.Range)Ks[t1]).Value2;
						if (string.IsNullOrEmpty(myStryNew)) {
							myStryNew = ((Excel.Range)Ks[t1]).Text.ToString();
						}
					}
					catch {
						myStryNew = ((Excel.Range)Ks[t1]).Text.ToString();
					}
					
					if(!reportDimension.Dimension.Members.TryResolve(myStryNew,out mbr)) 
					{
						// An unresolved member skips this argument only; the same cube dimension
						// is tried again with the next argument.
						t1++;
						continue;
					}
					reportDimension.Position = ReportDimensionType.Page;
					mbrsResolved = new List<CubeMember>(1);
					mbrsResolved.Add(mbr);
				}
				else { //Named Range or reference

					#region original begin								

					iRow=k.Row; iCol=k.Column;
					
					iRows = k.Rows.Count;
					iCols = k.Columns.Count;

					// A range wider than one column becomes a Column dimension. Example: C3:F3
					// with the rectangle still at its start gives Y = 4, X = 3, Width = 4.
					if(iCols > 1) {
						
						reportDimension.Position = ReportDimensionType.Column;

						if(rRect.Top == 1)
							rRect.Y = iRow+1;

						if(rRect.Left < iCol)
							rRect.X = iCol;

						if((rRect.Width == 1 && iCols >1) | rRect.Width > iCols)
							rRect.Width = iCols;
						
						astrParts = new string[iCols];

						// Value2 of a multi-cell range is a 1-based two-dimensional array, hence
						// the indices starting at 1.
						values = (Array)k.Value2;
						for(int t2=0;t2<iCols;t2++)
								astrParts[t2] = (values.GetValue(1,t2+1) == null ? null : values.GetValue(1,t2+1).ToString());
						
						// An earlier single cell was tentatively placed as a Column; now that a
						// real column header exists, single-member column dimensions in another
						// column are moved to Row and output starts at that cell's row.
						if(bIsPivotColumn) {
							for(int t2=0;t2<iParam;t2++) {
								if(m_rDims[t2].Position == ReportDimensionType.Column && 
									m_rDims[t2].Members.Count == 1) {
									if(((Excel.Range) Ks[dimArgs[t2]]).Column != iCol) {
										m_rDims[t2].Position = ReportDimensionType.Row;
										
										//Move output a row down since it is under a row dim.
										rRect.Y = ((Excel.Range) Ks[dimArgs[t2]]).Row;
									}
								}
							}
							bIsPivotColumn = false;
						}
					}
					else if(iRows > 1) {

						reportDimension.Position = ReportDimensionType.Row;

						if(rRect.Top < iRow)
							rRect.Y = iRow;

						if(rRect.Left == 1)
							rRect.X = iCol+1;

						if((rRect.Height == 1 && iRows >1) | rRect.Height > iRows)
							rRect.Height = iRows;

						astrParts = new string[iRows];

						values = (Array)k.Value2;
						for(int t2=0;t2<iRows;t2++)
							astrParts[t2] = (values.GetValue(t2+1,1) == null ? null : values.GetValue(t2+1,1).ToString());
					}
					#endregion
					else {

						//Find out if a Column dim has already been found.  
						// If it has, this must be a Row Dim, else it could either be a Column
						// or Row Dim and a reference to another dim is required to determine
						// this dims place in the output.
						int t2;
						// Looks for an earlier Column dimension with several members; t2 equals
						// iParam when none exists.
						for( t2=0;t2<iParam;t2++) {
							if(m_rDims[t2].Position == ReportDimensionType.Column &&
								m_rDims[t2].Members.Count > 1) {
								break;
							}
						}

						//Column Dim exists, we know where this dim belongs.
						if(t2!=iParam) {
							Excel.Range cRange = (Excel.Range)Ks[dimArgs[t2]];
							// A cell in the same column as the column header stacks above it as a
							// Column; otherwise it is a Row header left of the output.
							if(cRange.Column == iCol) {
								reportDimension.Position = ReportDimensionType.Column;
								if(rRect.Top <= iRow)
									rRect.Y = iRow+1;
							} else {
								reportDimension.Position = ReportDimensionType.Row;

								if(rRect.Top < iRow)
									rRect.Y = iRow;

								if(rRect.Left <= iCol)
									rRect.X = iCol+1;
							}
						}
						else if(bIsPivotColumn) {
							// Compared with the earlier tentative column cell: if that cell lies
							// below this one in another column, it becomes a Row and this cell the
							// Column, moving output up one row and to this column.
							for(int t3=0;t3<iParam;t3++) {
								if(m_rDims[t3].Position == ReportDimensionType.Column && 
									m_rDims[t3].Members.Count == 1) {

									Excel.Range cRange = (Excel.Range)Ks[dimArgs[t3]];
									if(cRange.Column != iCol) {
										if(cRange.Row > iRow) {
											m_rDims[t3].Position = ReportDimensionType.Row;

											reportDimension.Position = ReportDimensionType.Column;

											rRect.Y -= 1;
											rRect.X = iCol;
										}
										else {
											reportDimension.Position = ReportDimensionType.Row;

											if(rRect.Top < iRow)      
												rRect.Y = iRow;
  
											if(rRect.Left <= iCol)
												rRect.X = iCol+1;
										}
									}
									else {
										reportDimension.Position = ReportDimensionType.Column;
										if(rRect.Top <= iRow)
											rRect.Y = iRow+1;
									}
								}
							}
						}
						else {
							// First undecided single cell is guessed to be a Column; the flag lets
							// later arguments revise the guess.
							reportDimension.Position = ReportDimensionType.Column;
							bIsPivotColumn = true;

							if(rRect.Top <= iRow)
								rRect.Y = iRow+1;

							if(rRect.Left < iCol)
								rRect.X = iCol;
						}

						astrParts = new string[1];
						astrParts[0] = (string)k.Value2;
					}
				}
				
				if (mbrsResolved == null) {
					// Unresolved members of Row or Column dimensions are stored as null so the
					// list stays aligned with the header cells; an unresolved Page member throws
					// instead.
					mbrsResolved = new List<CubeMember>(astrParts.Length);
					foreach (string s in astrParts) {
						CubeMember mbr;
						if(s != null && reportDimension.Dimension.Members.TryResolve(s,out mbr)) 
						{
							mbrsResolved.Add(mbr);
						} else if(reportDimension.Position != ReportDimensionType.Page) {
							mbrsResolved.Add(null);
						} else {
							throw(new System.Exception("Page Member '" + s 
								+ "' is not found for Dimension '" + reportDimension.Name + "'"));
						}
					}
				}
				reportDimension.Members = mbrsResolved;
				
				if(reportDimension.Position == ReportDimensionType.Page)
					reportDimension.PageMember = mbrsResolved[0];

				reportDimension.Filter.DimensionFilterType = DimensionFilterType.Specific;
				m_rDims.Add(reportDimension);
				// Records which argument fed this dimension, so later branches can reach its range
				// through dimArgs.
				dimArgs.Add(t1);
				
				t1++; iParam++;
			}
			
            // Row dimensions are keyed by display column and Column dimensions by display row;
            // SortedDictionary.Add throws if two share a key.
            SortedDictionary<int, ExcelReportDimension> dimColumns = new SortedDictionary<int, ExcelReportDimension>();
            SortedDictionary<int, ExcelReportDimension> dimRows = new SortedDictionary<int, ExcelReportDimension>();

            for (int i1 = 0; i1 < m_rDims.Count; i1++) {
                if (m_rDims[i1].Position == ReportDimensionType.Row)
                    dimRows.Add(m_rDims[i1].DisplayRange.Column, m_rDims[i1]);
                else if (m_rDims[i1].Position == ReportDimensionType.Column)
                    dimColumns.Add(m_rDims[i1].DisplayRange.Row, m_rDims[i1]);
            }

            // Stacked indices start at 1: the leftmost row dimension and the topmost column
            // dimension each get 1.
            int index = 1;
            foreach (ExcelReportDimension rptDim in dimRows.Values) {
                rptDim.iStackedIndex = index;
                index++;
            }

            index = 1;
            foreach (ExcelReportDimension rptDim in dimColumns.Values) {
                rptDim.iStackedIndex = index;
                index++;
            }

            //This is the place where the output on top-left of dimension areas is positioned.
			m_rTarget = (Excel.Range)m_rTarget.Cells[rRect.Top,rRect.Left];
			// Example: Y = 4, X = 3, Height = 1, Width = 4 gives target C4:F4.
			m_rTarget = m_rTarget.Resize[rRect.Height,rRect.Width];
		}		

		/// <summary>
		/// Non-absolute R1C1 address of the formula cell, used as the table's key.
		/// </summary>
		public string Key { get { return AddrFromRange(m_rFormula); } }
		public selroTo.Api.Cube Cube { get { return m_Cube; } }
		public selroTo.Api.Database Database { get { return m_DataBase;} }
		public Excel.Range Target { get { return m_rTarget; } }
		public Excel.Range Formula { get { return m_rFormula; } }
        public ExcelReportDimensions Dimensions { get { return m_rDims; } }
		
		public static String AddrFromRange(Excel.Range r) {
			return r.get_Address(false, false, Excel.XlReferenceStyle.xlR1C1, System.Type.Missing, System.Type.Missing);
		}
		
		/// <summary>
		/// Equal when both tables point to the same database and cube objects, dimension positions
		/// match, and the member lists match in order by Id, with nulls in the same slots.
		/// </summary>
		public bool IsEqualTo(Table pTo) {
			if(pTo == null) return false;
			if(!object.ReferenceEquals(m_DataBase,pTo.m_DataBase)) return false;
			if(!object.ReferenceEquals(m_Cube,pTo.m_Cube)) return false;
			for(int t1=0;t1<m_rDims.Count;t1++)
				if(m_rDims[t1].Position != pTo.m_rDims[t1].Position) return false;
			if(m_rDims.Count != pTo.m_rDims.Count) return false;
			for(int iDim=0;iDim<m_rDims.Count;iDim++) {
				if(m_rDims[iDim].Members.Count != pTo.m_rDims[iDim].Members.Count) return false;
				for(int iMem=0;iMem<m_rDims[iDim].Members.Count;iMem++) {
					CubeMember mbrThis = m_rDims[iDim].Members[iMem];
					CubeMember mbrTo   = pTo.m_rDims[iDim].Members[iMem];
					if((object)mbrThis != null) {
						if((object)mbrTo == null) return false;
						if(mbrThis.Id != mbrTo.Id) return false;
					} else if((object)mbrTo != null) {
						return false;
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Shallow copy that shares the database, cube and ranges but holds its own result of
		/// m_rDims.Clone().
		/// </summary>
		object ICloneable.Clone() {
			Table tabClone = (Table)this.MemberwiseClone();
			tabClone.m_rDims = (ExcelReportDimensions)m_rDims.Clone();
			return tabClone;
		}

	}
}

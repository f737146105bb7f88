/*
 * Describes one Excel pivot report bound to a cube: the database and cube it reads, the range it
 * fills, the cell holding its formula, its empty-row and empty-column options, and an ordered list
 * of report dimensions. The first constructor builds that list by matching one text expression per
 * cube dimension against a regex, putting each dimension on rows, columns or the page and choosing
 * its members. The second constructor takes a list that is already built. Callers can key pivots
 * by the formula cell's A1 address, compare them with IsEqualTo, and copy them with Clone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using XL = Microsoft.Office.Interop.Excel;

using selroTo.Api;
using selroTo.ReportingObjects;

namespace selroTo.Excel.garroRen {
	public class Pivot:ICloneable {
		/// <summary>
		/// Each text is first tried as a placement such as Rows(1): .Level:2 or Columns(0): A;B,
		/// optionally wrapped in quotes. Only when that alternative fails does the whole quote-free
		/// text fall into the page group as a member name. The name group may repeat, and .NET
		/// keeps its last capture.
		/// </summary>
		private static readonly Regex rex=new Regex(@"(?<no_page>""*(?<pos>Rows|Columns)\((?<idx>\d+)\):\s*(?<subset>(?<named>\.(?<type>All|Level|Children|Aggregates|Details|Subset)(:(?<name>[^""]+))*)|(?<unnamed>[^""]+))""*)|(?<page>[^""]+)",RegexOptions.Compiled|RegexOptions.IgnoreCase);
		public Pivot(
			Database dbDatabase,
			XL.Range rTarget,
			XL.Range rCell,
			string strCube,
			bool bHideEmptyRows,
			bool bHideEmptyCols,
			string strRowConstraint, 
			string strColConstraint,
			bool bDelRows,
			bool bDelCols,
			bool bDisplayRowMemberIDs,
			bool bDisplayColumnMemberIDs,
			string[] Ks
		) {
			string[] aOLAPFormula=null;

			m_rTarget=rTarget;
			m_rCell=rCell;
			m_bHideEmptyRows=bHideEmptyRows;
			m_bHideEmptyCols=bHideEmptyCols;
			m_strRowConstraint=strRowConstraint;
			m_strColConstraint=strColConstraint;
			m_bDelRows=bDelRows;
			m_bDelCols=bDelCols;
			m_DataBase=dbDatabase;
			m_Cube=m_DataBase.Cubes[strCube];
			m_GridParams=new selroTo.ReportingObjects.GridParams(bHideEmptyRows,bHideEmptyCols,strRowConstraint,strColConstraint,bDisplayRowMemberIDs,bDisplayColumnMemberIDs);

			if(m_rCell!=null) {
				// The parsed parameters give each dimension its settings at index counter plus 9.
				// The same counter that walks Ks picks that entry.
				aOLAPFormula=FormulaParam.ParseOLAPParamsFromFormula((string)m_rCell.Formula);
			}

			Hashtable hRows=new Hashtable();
			Hashtable hCols=new Hashtable();
			ArrayList aPage=new ArrayList();

			int iIter=0;
			foreach(CubeDimension dim in m_Cube.Dimensions) {
				ExcelReportDimension D;
				if(m_rCell==null) {
					D=new ExcelReportDimension(dim);
				} else {
					D=new ExcelReportDimension(dim,aOLAPFormula[iIter+9],(XL.Application)m_rCell.Application);
				}

				Match col;
				bool bPage=false;
				// A page text that names no member of this dimension is skipped, and the counter
				// moves on to the next expression in Ks. A placement expression ends the search at
				// once. Running out of expressions, or a text the regex cannot match, throws.
				while(true) {
					if(iIter>=Ks.Length) {
						throw new selroTo.ReportingObjects.ReportException("exCantParsePivotDimExpr",dim.Name);
					}

					col=rex.Match(Ks[iIter]);
					if(!col.Success) {
						throw new selroTo.ReportingObjects.ReportException("exCantParsePivotDimExpr",dim.Name);
					}

					if(!col.Groups["page"].Success) {
						break;
					}

					CubeMember pg;
					if(dim.Members.TryResolve((string)col.Groups["page"].Value,out pg)) {
						D.Position=ReportDimensionType.Page;
						D.PageMember=pg;

						aPage.Add(D);
						bPage=true;
						break;
					}

					iIter++;
				}

				// A page dimension needs no slot or member filter, so it uses up its expression
				// and the loop moves to the next dimension.
				if(bPage) {
					iIter++;
					continue;
				}

				// The slot index is regex digits, so parsing can fail only on overflow. The regex
				// allows just Rows or Columns in any case, so exactly one of the branches below
				// runs.
				int iNum=int.Parse(col.Groups["idx"].Value);

				// Проверяем, нет ли более одного измерения на одно "место"
				if(col.Groups["pos"].Value.ToLower()=="rows") {
					if(hRows.Contains(iNum)) {
						throw new selroTo.ReportingObjects.ReportException("exStackingConflict",dim.Name,((ExcelReportDimension)hRows[iNum]).Name);
					}
					hRows.Add(iNum,D);
					D.Position=ReportDimensionType.Row;
					D.iStackedIndex=iNum;
				}
				else if(col.Groups["pos"].Value.ToLower()=="columns") {
					if(hCols.Contains(iNum)) {
						throw new selroTo.ReportingObjects.ReportException("exStackingConflict",dim.Name,((ExcelReportDimension)hCols[iNum]).Name);
					}
					hCols.Add(iNum,D);
					D.Position=ReportDimensionType.Column;
					D.iStackedIndex=iNum;
				}

				if(col.Groups["named"].Success) {
					// Scratch subset that collects members for the details, aggregates, level and
					// children cases.
					CubeCustomSubset sss=new CubeCustomSubset();

					switch(col.Groups["type"].Value.ToLower()) {
						case "all": // все элементы
							D.Filter.DimensionFilterType=DimensionFilterType.All;
							D.Members=dim.Members.List;
							break;
						case "subset": // подмножество из списка
							D.Filter=new CubeDimensionFilter(col.Groups["name"].Value);
							D.Members=dim.Subsets[col.Groups["name"].Value].Members.List;
							break;
						case "details":
							D.Filter.DimensionFilterType=DimensionFilterType.Detailed;
							foreach(CubeMember cmBuf in dim.Members) {
								if(cmBuf.Type==MemberType.Detail) {
									sss.AddMember(cmBuf);
								}
							}
							D.Members=sss.Members.List;
							break;
						case "aggregates":
							D.Filter.DimensionFilterType=DimensionFilterType.Aggregate;

							foreach(CubeMember cmBuf in dim.Members) {
								if(cmBuf.Type==MemberType.Aggregate) {
									sss.AddMember(cmBuf);
								}
							}
							D.Members=sss.Members.List;
							break;
						case "level": // элементы уровня
							{
								// The level name must be numeric, because Convert.ToInt32 throws
								// FormatException otherwise.
								int iLevel=System.Convert.ToInt32(col.Groups["name"].Value);
								D.Filter=new CubeDimensionFilter(iLevel);
								foreach(CubeMember buf in dim.FindMembersByLevel(iLevel)) {
									sss.AddMember(buf);
								}
							}
							D.Members=sss.Members.List;
							break;
						case "children": // дочдерние элементы
							// If the parent name does not resolve, no members are added, and the
							// empty-list check after the switch throws.
							D.Filter=new CubeDimensionFilter(dim.Members.Resolve(col.Groups["name"].Value));
							CubeMember par=dim.Members.Resolve(col.Groups["name"].Value);
							if(par!=null) {
								foreach(CubeMember buf in par.Children) {
									sss.AddMember(buf);
								}
							}
							D.Members=sss.Members.List;
							break;
						default: //если вдруг что - другого и не ожидал
							throw new selroTo.ReportingObjects.ReportException("exCantParsePivotDimExpr",dim.Name);
					}
				}
				else {
					D.Filter.DimensionFilterType=DimensionFilterType.Specific;
					string strToPars=col.Groups["unnamed"].Value;

					List<CubeMember> lBufer=new List<CubeMember>();

					// A doubled semicolon stands for a literal one. Example: A;;B;C becomes
					// AESCAPEDSEMICOLONTEMPB;C. It splits at the remaining semicolon into A;B and
					// C, and each part is resolved. Names that resolve to nothing are dropped
					// silently. A trailing semicolon ends the loop because the remainder is then
					// empty.
					strToPars=strToPars.Replace(";;","ESCAPEDSEMICOLONTEMP");

					int iSemInd;
					do {
						iSemInd=strToPars.IndexOf(';');
						string strMemb;

						if(iSemInd==-1) {
							strMemb=strToPars;
						}
						else {
							strMemb=strToPars.Substring(0,iSemInd);
							strToPars=strToPars.Substring(iSemInd+1);
						}

						CubeMember cmRes=dim.Members.Resolve(strMemb.Replace("ESCAPEDSEMICOLONTEMP",";"));
						if(cmRes!=null) {
							lBufer.Add(cmRes);
						}
					} while(iSemInd!=-1 && strToPars.Length!=0);

					D.Members=lBufer;
				}

				// Every placed dimension must end with at least one member. For the unnamed form
				// the type group is empty in the message.
				if(D.Members.Count<1) {
					throw new selroTo.ReportingObjects.ReportException("exZeroMembersInPivotDimExpr",col.Groups["type"].Value,dim.Name);
				}

				iIter++;
			} // foreach(CubeDimension dim in m_Cube.Dimensions)

			// Final order is row dimensions by ascending slot, then column dimensions the same
			// way, then page dimensions in cube order. Slots need not be contiguous: Rows(0) and
			// Rows(5) simply sort.
			m_aDims=new ExcelReportDimensions();
			{
				ArrayList szSorter=new ArrayList();

				foreach(Hashtable hBuffer in new Hashtable[]{hRows,hCols}) {
					szSorter.Clear();

					foreach(DictionaryEntry de in hBuffer) {
						szSorter.Add(de.Key);
					}

					szSorter.Sort();

					foreach(int i in szSorter) {
						m_aDims.Add(((ExcelReportDimension)hBuffer[i]));
					}
				}

				foreach(ExcelReportDimension i in aPage) {
					m_aDims.Add(i);
				}
			}
		}

		/// <summary>
		/// Builds a pivot from a prepared dimension list and stores the same settings as the
		/// parsing constructor. The list is kept by reference.
		/// </summary>
		public Pivot(
			Database dbDatabase,
			XL.Range rTarget,
			XL.Range rCell,
			string strCube,
			bool bHideEmptyRows,
			bool bHideEmptyCols,
			string strRowConstraint, 
			string strColConstraint,
			bool bDelRows,
			bool bDelCols,
			bool bDisplayRowMemberIDs,
			bool bDisplayColumnMemberIDs,
			ExcelReportDimensions rDims
		) {
			m_DataBase = dbDatabase;
			m_rTarget = rTarget;
			m_rCell = rCell;
			m_Cube = m_DataBase.Cubes[strCube];
			m_bHideEmptyRows = bHideEmptyRows;
			m_bHideEmptyCols = bHideEmptyCols;
			m_strRowConstraint = strRowConstraint;
			m_strColConstraint = strColConstraint;
			m_bDelRows = bDelRows;
			m_bDelCols = bDelCols;
			m_GridParams=new selroTo.ReportingObjects.GridParams(bHideEmptyRows,bHideEmptyCols,strRowConstraint,strColConstraint,bDisplayRowMemberIDs,bDisplayColumnMemberIDs);
			
			m_aDims=rDims;
		}
		
		/// <summary>
		/// Identifies the pivot by its formula cell's relative A1 address, for example B3.
		/// </summary>
		public string Key {
			get {
				return AddrFromRange(m_rCell);         
			}
		}

		public XL.Range Cell {
			get {
				return m_rCell;
			}
		}

		public XL.Range Target {
			get {
				return (m_rTarget);
			}
		}

		public Cube Cube {
			get {
				return m_Cube;
			}
		}

		public Database Database {
			get {
				return m_DataBase;
			}
		}

		public ExcelReportDimensions Dimensions {
			get {
				return m_aDims;
			}
		}
		
		public selroTo.ReportingObjects.GridParams GridParams {
			get {
				return m_GridParams;
			}
		}

		public bool bDeleteEmptyCols {
			get {return m_bDelCols;}
			set {m_bDelCols=value;}
		}

		public bool bDeleteEmptyRows {
			get {return m_bDelRows;}
			set {m_bDelRows=value;}
		}

		/// <summary>
		/// Both absolute flags are false, so a cell comes back as C5 rather than $C$5. This keeps
		/// keys and address comparisons free of dollar signs.
		/// </summary>
		public static string AddrFromRange(XL.Range r) {
			return r.get_Address(false,false,XL.XlReferenceStyle.xlA1,System.Type.Missing,System.Type.Missing);
		}

		/// <summary>
		/// Database and cube are compared by reference, ranges by address, and constraint strings
		/// ignoring case. Dimensions are then matched position by position: each pair needs the
		/// same member count and the same member Ids in the same order.
		/// </summary>
		public bool IsEqualTo(Pivot pTo) {
			if(m_DataBase!=pTo.m_DataBase) {
				return false;
			}

			if(m_Cube!=pTo.m_Cube) {
				return false;
			}

			if(AddrFromRange(m_rCell)!=AddrFromRange(pTo.m_rCell)) {
				return false;
			}

			if(AddrFromRange(m_rTarget)!=AddrFromRange(pTo.m_rTarget)) {
				return false;
			}

			if(m_bHideEmptyRows!=pTo.m_bHideEmptyRows) {
				return false;
			}

			if(m_bHideEmptyCols!=pTo.m_bHideEmptyCols) {
				return false;
			}

			if(m_strRowConstraint.ToLower()!=pTo.m_strRowConstraint.ToLower()) {
				return false;
			}

			if(m_strColConstraint.ToLower()!=pTo.m_strColConstraint.ToLower()) {
				return false;
			}

			if(m_bDelRows!=pTo.m_bDelRows) {
				return false;
			}

			if(m_bDelCols!=pTo.m_bDelCols) {
				return false;
			}

			for(int i=0;i<m_aDims.Count;i++) {
				if(m_aDims[i].Members.Count!=pTo.m_aDims[i].Members.Count) {
					return false;
				}

				for(int j=0;j<m_aDims[i].Members.Count;j++) {
					if(m_aDims[i].Members[j].Id!=pTo.m_aDims[i].Members[j].Id) {
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// MemberwiseClone copies fields shallowly, so the clone shares ranges, database and cube
		/// with this pivot. The dimension list and grid settings are replaced with the results of
		/// their own Clone methods.
		/// </summary>
		public Object Clone() {
			Pivot pcResult=(Pivot)this.MemberwiseClone();

			pcResult.m_aDims=(ExcelReportDimensions)m_aDims.Clone();
			pcResult.m_GridParams=(selroTo.ReportingObjects.GridParams)m_GridParams.Clone();

			return pcResult;
		}

		/// <summary>
		/// Range the report fills. The next field holds the cell whose formula carries the pivot
		/// parameters; it may be null, and then the parsing constructor reads no formula.
		/// </summary>
		private XL.Range m_rTarget;
		private XL.Range m_rCell;
		private bool m_bHideEmptyRows;
		private bool m_bHideEmptyCols;
		private string m_strRowConstraint;
		private string m_strColConstraint;
		/// <summary>
		/// The delete-empty flags can be changed later through bDeleteEmptyRows and
		/// bDeleteEmptyCols. The hide flags are fixed after construction and are also copied into
		/// GridParams.
		/// </summary>
		private bool m_bDelRows;
		private bool m_bDelCols;

		private selroTo.Api.Database m_DataBase;
		private selroTo.Api.Cube m_Cube;
		/// <summary>
		/// When built by the parsing constructor, holds rows, then columns, then page dimensions.
		/// The other constructor keeps the caller's order.
		/// </summary>
		private selroTo.Excel.garroRen.ExcelReportDimensions m_aDims;
		private selroTo.ReportingObjects.GridParams m_GridParams;
	}
}

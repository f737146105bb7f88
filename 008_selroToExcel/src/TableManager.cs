/*
 * TableManager keeps one TableOperation per table, keyed by the address of its anchor cell.
 * AddTable registers a table or flags an existing one for reprocessing. ApplyOperations renders
 * each unprocessed table and hands every fact value with its member-hash point to the sheet
 * cache's writable cache. OnEnter and GetTableDimensionFromRange map a selected cell back to fact
 * coordinates or to the header dimension it lies in, taking the first match in Hashtable order.
 */
namespace selroTo.Excel
{
	using System.Collections;
	using Api;
	using ReportingObjects;
	using Coordinates = ReportingObjects.Coordinates;
	using Excel = Microsoft.Office.Interop.Excel;

	internal class TableManager
	{
		private Hashtable m_htTables;
		private SheetCache m_Cache;

		public TableManager(SheetCache cache)
		{
			m_htTables = new Hashtable();
			m_Cache = cache;
		}

		/// <summary>
		/// Calling this twice with the same key keeps one entry, whose pending parameters are those
		/// of the second call.
		/// </summary>
		public void AddTable(garroRen.Table p)
		{
			TableOperation tbo = (TableOperation) m_htTables[p.Key];

			if (tbo != null)
			{
				tbo.Update(p);
				return;
			}

			m_htTables.Add(p.Key, new TableOperation(p));
		}
		/// <summary>
		/// An unregistered address gives null here, and reading TableParams then throws, so call
		/// ContainsTable first.
		/// </summary>
		public garroRen.Table GetTable(Excel.Range rCell)
		{
			return ((TableOperation) m_htTables[garroRen.Table.AddrFromRange(rCell)]).TableParams;
		}

		public bool ContainsTable(Excel.Range rCell)
		{
			return ((rCell != null) && m_htTables.Contains(garroRen.Table.AddrFromRange(rCell)));
		}

		public void RemoveTableIfExists(Excel.Range rCell)
		{
			if (ContainsTable(rCell))
				m_htTables.Remove(garroRen.Table.AddrFromRange(rCell));
		}

		/// <summary>
		/// Drops the table when its anchor cell is empty or no longer holds the text OLAPTable.
		/// </summary>
		public void RemoveTableIfInvalid(Excel.Range rCell)
		{
			if (ContainsTable(rCell))
			{
				if (rCell.Value2 == null || !rCell.Value2.ToString().Equals("OLAPTable"))
					m_htTables.Remove(garroRen.Table.AddrFromRange(rCell));
			}
		}

		/// <summary>
		/// The flag is set before Process, so a table whose Process throws is not retried until
		/// Update clears the flag.
		/// </summary>
		public void ApplyOperations()
		{
			foreach (TableOperation tbo in m_htTables.Values)
			{
				if (!tbo.WasProcessed)
				{
					tbo.WasProcessed = true;
					tbo.Process();
					FactData[] values = tbo.TableFactData;
					// TableFactData and TableFactPoints are parallel arrays; the i-th point is the
					// member hash of the i-th value. Both are then nulled to free them.
					for (int i = 0; i < values.Length; i++)
						m_Cache.Writable.SetWritable(tbo.Cube, tbo.TableFactPoints[i], values[i]);
					tbo.TableFactPoints = null;
					tbo.TableFactData = null;
				}
			}
		}

		/// <summary>
		/// Returns null when no table claims the cell, including for any multi-cell range.
		/// </summary>
		public Coordinates OnEnter(Excel.Range rChanged)
		{
			Coordinates c = null;

			foreach (TableOperation tbo in m_htTables.Values)
			{
				c = tbo.GetFactPointCoordByRange(rChanged);
				if (c != null)
					break;
			}

			return c;
		}

		public bool GetTableDimensionFromRange(Excel.Range rSelected, out garroRen.Table tTable, out garroRen.ExcelReportDimension erDim, out int iIndex)
		{
			tTable = null;
			erDim = null;
			iIndex = -1;

			foreach (TableOperation tbo in m_htTables.Values)
			{
				Excel.Application excel;
				// TableParams stays null until the operation has been processed once.
				if (tbo.TableParams == null)
					continue;

				foreach (garroRen.ExcelReportDimension d in tbo.TableParams.Dimensions)
				{
					if (d.FormulaParam.ParamType == garroRen.ParamType.Reference)
					{
						excel = d.FormulaParam.DisplayRange.Application;
						if (excel.Intersect(d.FormulaParam.DisplayRange, rSelected) != null)
						{
							tTable = tbo.TableParams;
							erDim = d;
							// For a row dimension the index is the row offset into its header
							// range, for a column dimension the column offset; e.g. header at row
							// 3 and selected row 5 gives 2. Other positions leave -1 while
							// still returning true.
							if (erDim.Position == ReportDimensionType.Row)
								iIndex = rSelected.Row - erDim.FormulaParam.DisplayRange.Row;
							else if (erDim.Position == ReportDimensionType.Column)
								iIndex = rSelected.Column - erDim.FormulaParam.DisplayRange.Column;
							return true;
						}
					}
				}
			}

			return false;
		}
	}
}

// Stand-in for Excel: a worksheet, its cell store, and the shifts that Insert and Delete make.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>One cell's content and format. Value is null (empty), double, string, bool, or an int error code.</summary>
	internal class Cell
	{
		public object Value;
		public string Formula;
		public string Format = "General";
		public int[] Borders;
		public object Bold, Italic;
		public int Stamp;
	}

	/// <summary>
	/// Cells pushed along columns (Cols) or rows by N from position At, within the band B1..B2 of the other
	/// axis; Delete removes At..At+N-1 first. Ranges and references follow each shift as Excel's do.
	/// </summary>
	internal struct Shift
	{
		public bool Cols, Delete;
		public int B1, B2, At, N;

		/// <summary>Moves a rectangle; false when it was deleted.</summary>
		public bool Apply(ref int r1, ref int c1, ref int r2, ref int c2)
		{
			int max = Cols ? WorksheetClass.MaxCol : WorksheetClass.MaxRow;
			int a1 = Cols ? c1 : r1, a2 = Cols ? c2 : r2, x1 = Cols ? r1 : c1, x2 = Cols ? r2 : c2;
			if (x1 < B1 || x2 > B2 || (a1 == 1 && a2 == max))
				return true;
			if (!Delete)
			{
				if (a1 >= At) a1 += N;
				if (a2 >= At) a2 = Math.Min(a2 + N, max);
			}
			else
			{
				int end = At + N - 1;
				a1 = a1 < At ? a1 : a1 > end ? a1 - N : At;
				a2 = a2 < At ? a2 : a2 > end ? a2 - N : At - 1;
			}
			if (a2 < a1 || a1 > max)
				return false;
			if (Cols) { c1 = a1; c2 = a2; } else { r1 = a1; r2 = a2; }
			return true;
		}
	}

	internal class WorksheetClass : Worksheet
	{
		internal const int MaxRow = 1048576, MaxCol = 16384;
		internal readonly WorkbookClass Book;
		internal Dictionary<long, Cell> Store = new Dictionary<long, Cell>();
		internal readonly List<Shift> Shifts = new List<Shift>();
		internal RangeClass Sel;

		internal WorksheetClass(WorkbookClass book, string name)
		{
			Book = book;
			Name = name;
			Sel = new RangeClass(this, 1, 1, 1, 1);
		}

		public string Name { get; internal set; }
		public Application Application { get { return Book.App; } }
		public Range Cells { get { return new RangeClass(this, 1, 1, MaxRow, MaxCol); } }
		public Range Rows { get { return new RangeClass(this, 1, 1, MaxRow, MaxCol, 1); } }
		public Range Columns { get { return new RangeClass(this, 1, 1, MaxRow, MaxCol, 2); } }

		public void Calculate() { Book.App.Calc(new[] { this }, null); }

		static long Key(int r, int c) { return (long)r << 15 | (long)c; }

		internal Cell Get(int r, int c, bool create)
		{
			Cell cell;
			if (!Store.TryGetValue(Key(r, c), out cell) && create)
				Store.Add(Key(r, c), cell = new Cell());
			return cell;
		}

		/// <summary>Positions of the cells holding formulas, row by row, optionally only inside a rectangle.</summary>
		internal List<int[]> FormulaCells(RangeClass within)
		{
			List<int[]> list = new List<int[]>();
			foreach (KeyValuePair<long, Cell> kv in Store)
			{
				int r = (int)(kv.Key >> 15), c = (int)(kv.Key & 0x7FFF);
				if (kv.Value.Formula != null && (within == null || within.Holds(r, c)))
					list.Add(new[] { r, c });
			}
			return list.OrderBy(p => p[0]).ThenBy(p => p[1]).ToList();
		}

		/// <summary>Moves the cells, then every reference to this sheet in the open workbooks' formulas and names.</summary>
		internal void Apply(Shift s)
		{
			Dictionary<long, Cell> moved = new Dictionary<long, Cell>();
			foreach (KeyValuePair<long, Cell> kv in Store)
			{
				int r = (int)(kv.Key >> 15), c = (int)(kv.Key & 0x7FFF), r2 = r, c2 = c;
				if (s.Apply(ref r, ref c, ref r2, ref c2))
					moved[Key(r, c)] = kv.Value;
			}
			Store = moved;
			foreach (WorkbookClass book in Book.App.Books)
			{
				foreach (WorksheetClass ws in book.Sheets)
					foreach (Cell cell in ws.Store.Values.Where(x => x.Formula != null))
						cell.Formula = Fx.Adjust(ws, cell.Formula, this, s);
				foreach (NameClass n in book.NameList)
					n.RefersTo = Fx.Adjust(book.Sheets[0], n.RefersTo, this, s);
			}
			Shifts.Add(s);
		}
	}
}

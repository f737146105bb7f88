// Stand-in for Excel: a range of cells, which follows its cells when rows or columns are inserted or deleted.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace Microsoft.Office.Interop.Excel
{
	internal class RangeClass : Range
	{
		internal readonly WorksheetClass Ws;
		readonly int m_Mode;   // what Count counts: 0 cells, 1 rows, 2 columns
		int m_R1, m_C1, m_R2, m_C2, m_Seen;
		bool m_Gone;

		internal RangeClass(WorksheetClass ws, int r1, int c1, int r2, int c2, int mode = 0)
		{
			if (Math.Min(r1, r2) < 1 || Math.Min(c1, c2) < 1 || Math.Max(r1, r2) > WorksheetClass.MaxRow || Math.Max(c1, c2) > WorksheetClass.MaxCol)
				throw new ArgumentOutOfRangeException("The range lies outside the sheet.");
			Ws = ws;
			m_R1 = Math.Min(r1, r2); m_R2 = Math.Max(r1, r2);
			m_C1 = Math.Min(c1, c2); m_C2 = Math.Max(c1, c2);
			m_Mode = mode;
			m_Seen = ws.Shifts.Count;
		}

		/// <summary>Applies the shifts made on the sheet since this range was last used.</summary>
		void Follow()
		{
			while (m_Seen < Ws.Shifts.Count)
				m_Gone |= !Ws.Shifts[m_Seen++].Apply(ref m_R1, ref m_C1, ref m_R2, ref m_C2);
			if (m_Gone)
				throw new InvalidOperationException("The cells of this range were deleted.");
		}

		ApplicationClass App { get { return Ws.Book.App; } }
		public int Row { get { Follow(); return m_R1; } }
		public int Column { get { Follow(); return m_C1; } }
		internal int LastRow { get { Follow(); return m_R2; } }
		internal int LastCol { get { Follow(); return m_C2; } }
		internal bool Holds(int r, int c) { return r >= Row && r <= m_R2 && c >= m_C1 && c <= m_C2; }
		internal RangeClass Span(RangeClass b) { return new RangeClass(Ws, Math.Min(Row, b.Row), Math.Min(m_C1, b.Column), Math.Max(m_R2, b.LastRow), Math.Max(m_C2, b.LastCol)); }
		RangeClass Mode(int mode) { return new RangeClass(Ws, Row, m_C1, m_R2, m_C2, mode); }
		Cell First { get { return Ws.Get(Row, m_C1, false); } }
		bool Single { get { return Row == m_R2 && m_C1 == m_C2; } }

		/// <summary>A multi-cell read gives a 1-based array, as Excel's does.</summary>
		object Read(Func<Cell, object> f)
		{
			Follow();
			if (Single)
				return f(First);
			Array a = Array.CreateInstance(typeof(object), new[] { m_R2 - m_R1 + 1, m_C2 - m_C1 + 1 }, new[] { 1, 1 });
			for (int r = m_R1; r <= m_R2; r++)
				for (int c = m_C1; c <= m_C2; c++)
					a.SetValue(f(Ws.Get(r, c, false)), r - m_R1 + 1, c - m_C1 + 1);
			return a;
		}

		public object Value2 { get { return Read(c => c == null ? null : c.Value); } set { App.Write(this, value); } }
		public object Formula { get { return Read(Fx.FormulaText); } set { App.Write(this, value); } }
		public object Text { get { return Fx.Text(First); } }

		public object HasFormula
		{
			get
			{
				bool[] has = this.Cast<RangeClass>().Select(r => r.First != null && r.First.Formula != null).Distinct().ToArray();
				return has.Length == 1 ? (object)has[0] : null;
			}
		}

		public object NumberFormat
		{
			get { return First == null ? "General" : First.Format; }
			set { foreach (RangeClass r in this) r.Ws.Get(r.Row, r.Column, true).Format = Convert.ToString(value); }
		}

		public int Count { get { Follow(); return m_Mode == 1 ? m_R2 - m_R1 + 1 : m_Mode == 2 ? m_C2 - m_C1 + 1 : checked((m_R2 - m_R1 + 1) * (m_C2 - m_C1 + 1)); } }
		public Range Rows { get { return Mode(1); } }
		public Range Columns { get { return Mode(2); } }
		public Range Cells { get { return Mode(0); } }
		public Range EntireRow { get { return new RangeClass(Ws, Row, 1, m_R2, WorksheetClass.MaxCol, 1); } }
		public Range EntireColumn { get { return new RangeClass(Ws, 1, Column, WorksheetClass.MaxRow, m_C2, 2); } }
		public Range Next { get { return new RangeClass(Ws, Row, m_C1 + 1, m_R1, m_C1 + 1); } }
		public Worksheet Worksheet { get { return Ws; } }
		public Application Application { get { return App; } }
		public Borders Borders { get { return new BordersClass(this); } }
		public Font Font { get { return new FontClass(this); } }

		public Range this[object RowIndex, object ColumnIndex]
		{
			get
			{
				int r = Row + Convert.ToInt32(RowIndex) - 1, c = m_C1 + Convert.ToInt32(ColumnIndex) - 1;
				return new RangeClass(Ws, r, c, r, c);
			}
		}

		public RangeIndexer Offset { get { return new Indexer((a, b) => get_Offset(a, b)); } }
		public RangeIndexer Resize { get { return new Indexer((a, b) => get_Resize(a, b)); } }

		static int Arg(object v, int missing) { return v == null || v == Type.Missing ? missing : Convert.ToInt32(v); }

		public Range get_Offset(object RowOffset, object ColumnOffset)
		{
			int dr = Arg(RowOffset, 0), dc = Arg(ColumnOffset, 0);
			return new RangeClass(Ws, Row + dr, m_C1 + dc, m_R2 + dr, m_C2 + dc, m_Mode);
		}

		public Range get_Resize(object RowSize, object ColumnSize)
		{
			Follow();
			int rows = Arg(RowSize, m_R2 - Row + 1), cols = Arg(ColumnSize, m_C2 - m_C1 + 1);
			if (rows < 1 || cols < 1)
				throw new ArgumentOutOfRangeException("A range has at least one row and one column.");
			return new RangeClass(Ws, m_R1, m_C1, m_R1 + rows - 1, m_C1 + cols - 1, m_Mode);
		}

		/// <summary>A Range stands for itself; an address is read relative to this range's top left cell.</summary>
		public Range get_Range(object Cell1, object Cell2 = null)
		{
			Func<object, RangeClass> at = x => x as RangeClass ?? (RangeClass)ApplicationClass.Resolve(x, Ws).get_Offset(Row - 1, m_C1 - 1);
			return Cell2 == null || Cell2 == Type.Missing ? at(Cell1) : at(Cell1).Span(at(Cell2));
		}

		public string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
		{
			Func<object, bool, bool> flag = (x, missing) => x == null || x == Type.Missing ? missing : Convert.ToBoolean(x);
			return Fx.Address(this, flag(RowAbsolute, true), flag(ColumnAbsolute, true), ReferenceStyle == XlReferenceStyle.xlR1C1, flag(External, false) ? 2 : 0, RelativeTo as RangeClass);
		}

		public object Calculate()
		{
			App.Calc(new[] { Ws }, this);
			return true;
		}

		public object ClearContents()
		{
			foreach (Cell c in Ws.Store.Where(kv => Holds((int)(kv.Key >> 15), (int)(kv.Key & 0x7FFF))).Select(kv => kv.Value))
				c.Value = c.Formula = null;
			App.Changed(this);
			return true;
		}

		public object Copy()
		{
			App.Clip = new RangeClass(Ws, Row, m_C1, m_R2, m_C2);
			return true;
		}

		/// <summary>
		/// Pastes the copied cells, formulas with their relative references moved by the distance pasted, repeated
		/// over this range when it is a multiple of the copy, else once at its top left.
		/// </summary>
		public object PasteSpecial(XlPasteType Paste, XlPasteSpecialOperation Operation, object SkipBlanks, object Transpose)
		{
			Follow();
			RangeClass src = App.Clip;
			if (src == null)
				throw new InvalidOperationException("Nothing has been copied.");
			bool skip = SkipBlanks is bool && (bool)SkipBlanks, turn = Transpose is bool && (bool)Transpose;
			int sr = src.LastRow - src.Row + 1, sc = src.LastCol - src.Column + 1, pr = turn ? sc : sr, pc = turn ? sr : sc;
			int rows = m_R2 - Row + 1, cols = m_C2 - m_C1 + 1;
			if (rows % pr != 0 || cols % pc != 0) { rows = pr; cols = pc; }
			Cell[,] copy = new Cell[sr, sc];
			for (int i = 0; i < sr; i++)
				for (int j = 0; j < sc; j++)
					copy[i, j] = src.Ws.Get(src.Row + i, src.Column + j, false) ?? new Cell();
			object[,] put = new object[rows, cols];
			for (int i = 0; i < rows; i++)
				for (int j = 0; j < cols; j++)
				{
					int si = (turn ? j : i) % sr, sj = (turn ? i : j) % sc;
					Cell c = copy[si, sj];
					put[i, j] = c.Formula != null ? Fx.Move(src.Ws, c.Formula, m_R1 + i - src.Row - si, m_C1 + j - src.Column - sj)
						: c.Value is string ? "'" + c.Value : c.Value;
					if (skip && c.Formula == null && c.Value == null)
						put[i, j] = Missing.Value;
				}
			App.Write(new RangeClass(Ws, m_R1, m_C1, m_R1 + rows - 1, m_C1 + cols - 1), put);
			return true;
		}

		/// <summary>Inserts cells here, pushing the cells down (xlShiftDown) or right (xlShiftToRight).</summary>
		public object Insert(object Shift, object CopyOrigin)
		{
			return Move(Shift, XlInsertShiftDirection.xlShiftDown, XlInsertShiftDirection.xlShiftToRight, false);
		}

		/// <summary>Deletes these cells, pulling the cells below up (xlUp) or those to the right left (xlToLeft).</summary>
		public object Delete(object Shift)
		{
			return Move(Shift, XlDirection.xlUp, XlDirection.xlToLeft, true);
		}

		object Move(object shift, Enum alongRows, Enum alongCols, bool delete)
		{
			Follow();
			bool wholeRows = m_C1 == 1 && m_C2 == WorksheetClass.MaxCol, wholeCols = m_R1 == 1 && m_R2 == WorksheetClass.MaxRow;
			bool cols = shift == null || shift == Type.Missing ? wholeCols || (!wholeRows && m_R2 - m_R1 > m_C2 - m_C1)
				: Convert.ToInt32(shift) == Convert.ToInt32(alongCols);
			Shift s = cols ? new Shift { Cols = true, B1 = m_R1, B2 = m_R2, At = m_C1, N = m_C2 - m_C1 + 1, Delete = delete }
				: new Shift { Cols = false, B1 = m_C1, B2 = m_C2, At = m_R1, N = m_R2 - m_R1 + 1, Delete = delete };
			Ws.Apply(s);
			App.Changed(new RangeClass(Ws, m_R1, m_C1, m_R2, m_C2));
			return true;
		}

		public object Select()
		{
			App.Select(this);
			return true;
		}

		/// <summary>Column widths are not kept, so there is nothing to fit.</summary>
		public object AutoFit() { return true; }

		public IEnumerator GetEnumerator()
		{
			Follow();
			for (int r = m_R1; r <= m_R2; r++)
				for (int c = m_C1; c <= m_C2; c++)
					yield return new RangeClass(Ws, r, c, r, c);
		}
	}

	/// <summary>An indexed property (Offset, Resize, Application.Range).</summary>
	internal class Indexer : RangeIndexer, AppRangeIndexer
	{
		readonly Func<object, object, Range> m_Get;
		internal Indexer(Func<object, object, Range> get) { m_Get = get; }
		public Range this[object a, object b] { get { return m_Get(a, b); } }
		Range AppRangeIndexer.this[object a, object b] { get { return m_Get(a, b); } }
	}

	internal class BordersClass : Borders
	{
		readonly RangeClass m_Range;
		internal BordersClass(RangeClass range) { m_Range = range; }
		public Border this[XlBordersIndex Index] { get { return new BorderClass(m_Range, Index); } }
	}

	/// <summary>One edge of a range: the cells on that edge keep ColorIndex, Weight and LineStyle.</summary>
	internal class BorderClass : Border
	{
		readonly RangeClass m_Range;
		readonly int m_Edge;

		internal BorderClass(RangeClass range, XlBordersIndex index) { m_Range = range; m_Edge = index - XlBordersIndex.xlEdgeLeft; }

		bool OnEdge(RangeClass c)
		{
			return m_Edge == 0 ? c.Column == m_Range.Column : m_Edge == 1 ? c.Row == m_Range.Row : m_Edge == 2 ? c.Row == m_Range.LastRow : c.Column == m_Range.LastCol;
		}

		object Get(int k)
		{
			RangeClass c = m_Range.Cast<RangeClass>().First(OnEdge);
			Cell cell = c.Ws.Get(c.Row, c.Column, false);
			return cell != null && cell.Borders != null ? cell.Borders[m_Edge * 3 + k]
				: k == 1 ? (int)XlBorderWeight.xlThin : (int)XlLineStyle.xlLineStyleNone;
		}

		void Set(int k, object v)
		{
			foreach (RangeClass c in m_Range.Cast<RangeClass>().Where(OnEdge))
			{
				Cell cell = c.Ws.Get(c.Row, c.Column, true);
				if (cell.Borders == null)
				{
					cell.Borders = new int[12];
					for (int i = 0; i < 12; i++)
						cell.Borders[i] = i % 3 == 1 ? (int)XlBorderWeight.xlThin : (int)XlLineStyle.xlLineStyleNone;
				}
				cell.Borders[m_Edge * 3 + k] = Convert.ToInt32(v);
			}
		}

		/// <summary>xlColorIndexNone (-4142) where no colour was set.</summary>
		public object ColorIndex { get { return Get(0); } set { Set(0, value); } }
		public object Weight { get { return Get(1); } set { Set(1, value); } }
		public object LineStyle { get { return Get(2); } set { Set(2, value); } }
	}

	internal class FontClass : Font
	{
		readonly RangeClass m_Range;
		internal FontClass(RangeClass range) { m_Range = range; }
		Cell First { get { return m_Range.Ws.Get(m_Range.Row, m_Range.Column, false); } }
		public object Bold { get { return First == null ? false : First.Bold ?? false; } set { foreach (RangeClass c in m_Range) c.Ws.Get(c.Row, c.Column, true).Bold = value; } }
		public object Italic { get { return First == null ? false : First.Italic ?? false; } set { foreach (RangeClass c in m_Range) c.Ws.Get(c.Row, c.Column, true).Italic = value; } }
	}
}

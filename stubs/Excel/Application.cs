// Stand-in for Excel: the application with its workbooks, calculation, add-in functions and the six events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// An Excel held in memory. A host creates it, opens workbooks with OpenWorkbook, registers the worksheet-function
	/// object of an Automation add-in with RegisterAutomationAddIn, and acts for the user through Range.Value2/Formula
	/// (typing), Range.Select, DoubleClick, Calculate (F9) and CommandBarControl.Execute (clicks).
	/// </summary>
	public class ApplicationClass : Application
	{
		internal readonly List<WorkbookClass> Books = new List<WorkbookClass>();
		internal readonly List<object> AddIns = new List<object>();
		internal WorkbookClass ActiveBook;
		internal RangeClass Clip;
		readonly List<RangeClass> m_Callers = new List<RangeClass>();
		readonly WindowClass m_Window;
		readonly Microsoft.Office.Core.CommandBars m_Bars = new Microsoft.Office.Core.CommandBarsClass();
		XlCalculation m_Calculation = XlCalculation.xlCalculationAutomatic;
		int m_Pass, m_Passes, m_InPass, m_Busy;

		public ApplicationClass()
		{
			m_Window = new WindowClass(this);
			ScreenUpdating = Interactive = EnableEvents = true;
			Cursor = XlMousePointer.xlDefault;
		}

		public event AppEvents_SheetCalculateEventHandler SheetCalculate;
		public event AppEvents_SheetChangeEventHandler SheetChange;
		public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
		public event AppEvents_SheetActivateEventHandler SheetActivate;
		public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
		public event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;

		#region host side
		/// <summary>Opens a new workbook of one empty sheet under the given name, makes it active and raises WorkbookOpen.</summary>
		public Workbook OpenWorkbook(string name)
		{
			WorkbookClass book = new WorkbookClass(this, name);
			Books.Add(book);
			ActiveBook = book;
			if (EnableEvents && WorkbookOpen != null)
				WorkbookOpen(book);
			return book;
		}

		/// <summary>Makes the public methods of an Automation add-in's object callable by name from formulas.</summary>
		public void RegisterAutomationAddIn(object functions)
		{
			AddIns.Add(functions);
		}

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern bool SetKeyboardState(byte[] lpKeyState);

		/// <summary>
		/// The user types a value or a formula into the cells and presses Enter: as in Excel, Enter reads as down
		/// (user32 GetKeyState, through the native shim) while the entry is written, calculated and handled.
		/// </summary>
		public void Enter(Range Target, object text)
		{
			byte[] keys = new byte[256];
			keys[13] = 0x80;
			SetKeyboardState(keys);
			try
			{
				((RangeClass)Target).Formula = text;
			}
			finally
			{
				SetKeyboardState(new byte[256]);
			}
		}

		/// <summary>The user double-clicks a cell: it is selected, then SheetBeforeDoubleClick is raised. Returns Cancel.</summary>
		public bool DoubleClick(Range Target)
		{
			bool cancel = false;
			Select((RangeClass)Target);
			if (EnableEvents && SheetBeforeDoubleClick != null)
				SheetBeforeDoubleClick(((RangeClass)Target).Ws, Target, ref cancel);
			return cancel;
		}
		#endregion

		public XlCalculation Calculation
		{
			get { return m_Calculation; }
			set
			{
				bool recalc = value == XlCalculation.xlCalculationAutomatic && m_Calculation != value;
				m_Calculation = value;
				if (recalc && m_Busy == 0)
					Calculate();
			}
		}

		public XlCalculationState CalculationState { get { return m_InPass > 0 ? XlCalculationState.xlCalculating : XlCalculationState.xlDone; } }
		public bool ScreenUpdating { get; set; }
		public bool Interactive { get; set; }
		public bool EnableEvents { get; set; }
		public XlMousePointer Cursor { get; set; }
		public Application Application { get { return this; } }
		public Microsoft.Office.Core.CommandBars CommandBars { get { return m_Bars; } }

		/// <summary>The cell whose formula is being calculated; during Evaluate, the active cell.</summary>
		public Range ThisCell
		{
			get
			{
				if (m_Callers.Count == 0 || m_Callers[m_Callers.Count - 1] == null)
					throw new InvalidOperationException("ThisCell is only there while a formula is calculated.");
				return m_Callers[m_Callers.Count - 1];
			}
		}

		internal WorksheetClass ActiveWs { get { return ActiveBook == null ? null : ActiveBook.Active; } }
		public object ActiveSheet { get { return ActiveWs; } }
		public object Selection { get { return ActiveWs == null ? null : ActiveWs.Sel; } }
		public Range ActiveCell { get { return ActiveWs == null ? null : (Range)ActiveWs.Sel[1, 1]; } }
		public Window ActiveWindow { get { return ActiveBook == null ? null : m_Window; } }
		public Sheets Worksheets { get { return ActiveBook == null ? null : new SheetsClass(ActiveBook, false); } }
		public Names Names { get { return ActiveBook == null ? null : new NamesClass(ActiveBook); } }

		/// <summary>Every formula is calculated on each pass, so a volatile function needs no mark.</summary>
		public void Volatile(object Volatile) { }

		public object Evaluate(object Name)
		{
			string text = Convert.ToString(Name);
			m_Callers.Add((RangeClass)ActiveCell);
			try
			{
				object v = Fx.Eval(ActiveWs, text.StartsWith("=") ? text.Substring(1) : text, true);
				return v is RangeClass ? v : Fx.Result(v);
			}
			finally
			{
				m_Callers.RemoveAt(m_Callers.Count - 1);
			}
		}

		public Range get_Range(object Cell1, object Cell2 = null)
		{
			RangeClass a = Resolve(Cell1, ActiveWs);
			return Cell2 == null || Cell2 == Type.Missing ? a : a.Span(Resolve(Cell2, a.Ws));
		}

		public AppRangeIndexer Range { get { return new Indexer((a, b) => get_Range(a, b)); } }

		internal static RangeClass Resolve(object cell, WorksheetClass ws)
		{
			RangeClass r = cell as RangeClass ?? Fx.Eval(ws, Convert.ToString(cell), false) as RangeClass;
			if (r == null)
				throw new ArgumentException("'" + cell + "' is no reference.");
			return r;
		}

		public Range Intersect(Range Arg1, Range Arg2)
		{
			RangeClass a = (RangeClass)Arg1, b = (RangeClass)Arg2;
			int r1 = Math.Max(a.Row, b.Row), c1 = Math.Max(a.Column, b.Column), r2 = Math.Min(a.LastRow, b.LastRow), c2 = Math.Min(a.LastCol, b.LastCol);
			return a.Ws == b.Ws && r1 <= r2 && c1 <= c2 ? new RangeClass(a.Ws, r1, c1, r2, c2) : null;
		}

		public void Calculate()
		{
			Calc(Books.SelectMany(b => b.Sheets).ToList(), null);
		}

		#region calculation
		/// <summary>
		/// One calculation pass over the formulas of the sheets (inside a range, if given), precedents first; then
		/// SheetCalculate for each sheet that held formulas.
		/// </summary>
		internal void Calc(IList<WorksheetClass> sheets, RangeClass within)
		{
			List<WorksheetClass> calculated = new List<WorksheetClass>();
			int saved = m_Pass;
			m_Pass = ++m_Passes;
			m_InPass++;
			m_Busy++;
			try
			{
				try
				{
					foreach (WorksheetClass ws in sheets)
					{
						List<int[]> cells = ws.FormulaCells(within);
						if (cells.Count > 0)
							calculated.Add(ws);
						foreach (int[] p in cells)
							ValueAt(ws, p[0], p[1]);
					}
				}
				finally
				{
					m_InPass--;
					m_Pass = saved;
				}
				foreach (WorksheetClass ws in calculated)
					if (EnableEvents && SheetCalculate != null)
						SheetCalculate(ws);
			}
			finally
			{
				m_Busy--;
			}
		}

		/// <summary>A cell's value; inside a pass a formula not yet calculated in it is calculated first.</summary>
		internal object ValueAt(WorksheetClass ws, int r, int c)
		{
			Cell cell = ws.Get(r, c, false);
			if (cell == null)
				return null;
			if (m_InPass > 0 && cell.Formula != null && cell.Stamp != m_Pass)
				Compute(ws, r, c, cell);
			return cell.Value;
		}

		/// <summary>Calculates the formula cells of a range handed to a function, as Excel does with precedents.</summary>
		internal void Prepare(RangeClass r)
		{
			if (m_InPass > 0)
				foreach (int[] p in r.Ws.FormulaCells(r))
					ValueAt(r.Ws, p[0], p[1]);
		}

		void Compute(WorksheetClass ws, int r, int c, Cell cell)
		{
			cell.Stamp = m_Pass;
			m_Callers.Add(new RangeClass(ws, r, c, r, c));
			try
			{
				cell.Value = Fx.Result(Fx.Eval(ws, cell.Formula.Substring(1), true));
			}
			catch (Exception)
			{
				cell.Value = Fx.ErrValue;
			}
			finally
			{
				m_Callers.RemoveAt(m_Callers.Count - 1);
			}
		}

		/// <summary>
		/// Writes a value or an array of values, as typed or set by code: "=..." is a formula (its relative
		/// references follow the cell when one formula fills many cells) and is calculated at once, other text is
		/// read as a number or truth value where it is one, "'" keeps text as it is. Raises SheetChange.
		/// </summary>
		internal void Write(RangeClass rg, object v)
		{
			Array a = v as Array;
			int r0 = rg.Row, c0 = rg.Column, rows = rg.LastRow - r0 + 1, cols = rg.LastCol - c0 + 1;
			for (int i = 0; i < rows; i++)
				for (int j = 0; j < cols; j++)
				{
					object x = a == null ? v : Fx.Element(a, i, j);
					string s = x as string;
					if (x == System.Reflection.Missing.Value)
						continue;
					Cell cell = rg.Ws.Get(r0 + i, c0 + j, true);
					cell.Formula = s != null && s.Length > 1 && s[0] == '=' ? (a == null ? Fx.Move(rg.Ws, s, i, j) : s) : null;
					cell.Value = Fx.Input(x);
					if (cell.Formula != null)
						Compute(rg.Ws, r0 + i, c0 + j, cell);
				}
			Changed(rg);
		}

		/// <summary>After a change of cell contents: automatic calculation, then SheetChange.</summary>
		internal void Changed(RangeClass rg)
		{
			if (m_Calculation == XlCalculation.xlCalculationAutomatic && m_Busy == 0)
				Calculate();
			if (EnableEvents && SheetChange != null)
				SheetChange(rg.Ws, rg);
		}
		#endregion

		internal void Activate(WorksheetClass ws)
		{
			if (ActiveWs == ws)
				return;
			ActiveBook = ws.Book;
			ws.Book.Active = ws;
			if (EnableEvents && SheetActivate != null)
				SheetActivate(ws);
		}

		internal void Select(RangeClass r)
		{
			Activate(r.Ws);
			r.Ws.Sel = new RangeClass(r.Ws, r.Row, r.Column, r.LastRow, r.LastCol);
			if (EnableEvents && SheetSelectionChange != null)
				SheetSelectionChange(r.Ws, r.Ws.Sel);
		}
	}

	internal class WorkbookClass : Workbook
	{
		internal readonly ApplicationClass App;
		internal readonly string Name;
		internal readonly List<WorksheetClass> Sheets = new List<WorksheetClass>();
		internal readonly List<NameClass> NameList = new List<NameClass>();
		internal WorksheetClass Active;
		int m_Added;

		internal WorkbookClass(ApplicationClass app, string name)
		{
			App = app;
			Name = name;
			Active = AddSheet(0);
		}

		public object ActiveSheet { get { return Active; } }

		internal WorksheetClass AddSheet(int at)
		{
			WorksheetClass ws = new WorksheetClass(this, "Sheet" + ++m_Added);
			Sheets.Insert(at, ws);
			return ws;
		}
	}

	/// <summary>The sheets of a workbook, or (for the window) only the selected one.</summary>
	internal class SheetsClass : Sheets
	{
		readonly WorkbookClass m_Book;
		readonly bool m_Selected;

		internal SheetsClass(WorkbookClass book, bool selected) { m_Book = book; m_Selected = selected; }

		public int Count { get { return m_Selected ? 1 : m_Book.Sheets.Count; } }

		/// <summary>New sheets before Before, after After, or before the active sheet; the last one becomes active.</summary>
		public object Add(object Before, object After, object Count, object Type)
		{
			int at = Before is WorksheetClass ? m_Book.Sheets.IndexOf((WorksheetClass)Before)
				: After is WorksheetClass ? m_Book.Sheets.IndexOf((WorksheetClass)After) + 1 : m_Book.Sheets.IndexOf(m_Book.Active);
			WorksheetClass ws = null;
			for (int i = Count is int ? (int)Count : 1; i > 0; i--)
				ws = m_Book.AddSheet(at);
			m_Book.App.Activate(ws);
			return ws;
		}
	}

	internal class WindowClass : Window
	{
		readonly ApplicationClass m_App;
		internal WindowClass(ApplicationClass app) { m_App = app; }
		public Sheets SelectedSheets { get { return new SheetsClass(m_App.ActiveBook, true); } }
		public bool FreezePanes { get; set; }
	}

	internal class NamesClass : Names
	{
		readonly WorkbookClass m_Book;
		internal NamesClass(WorkbookClass book) { m_Book = book; }

		/// <summary>Defines (or redefines) a name; RefersTo is a formula such as "=Sheet1!$A$1:$C$1", or a Range.</summary>
		public Name Add(string Name, object RefersTo)
		{
			RangeClass r = RefersTo as RangeClass;
			m_Book.NameList.RemoveAll(n => n.Name.Equals(Name, StringComparison.OrdinalIgnoreCase));
			NameClass name = new NameClass { Name = Name, RefersTo = r != null ? "=" + Fx.Address(r, true, true, false, 1, null) : Convert.ToString(RefersTo) };
			m_Book.NameList.Add(name);
			return name;
		}

		public IEnumerator GetEnumerator() { return m_Book.NameList.GetEnumerator(); }
	}

	internal class NameClass : Name
	{
		internal string RefersTo;
		public string Name { get; internal set; }
		public object RefersToLocal { get { return RefersTo; } }
	}
}

// Stand-in for Excel: the interop interfaces, delegates and enums of Microsoft.Office.Interop.Excel the add-in uses.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>An indexed property of a Range (Offset, Resize) as C# reaches it with brackets.</summary>
	public interface RangeIndexer { Range this[object RowIndex, object ColumnIndex] { get; } }

	/// <summary>The indexed property Application.Range.</summary>
	public interface AppRangeIndexer { Range this[object Cell1, object Cell2 = null] { get; } }

	public delegate void AppEvents_SheetCalculateEventHandler(object Sh);
	public delegate void AppEvents_SheetChangeEventHandler(object Sh, Range Target);
	public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);
	public delegate void AppEvents_SheetActivateEventHandler(object Sh);
	public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
	public delegate void AppEvents_SheetBeforeDoubleClickEventHandler(object Sh, Range Target, ref bool Cancel);

	public interface AppEvents_Event
	{
		event AppEvents_SheetCalculateEventHandler SheetCalculate;
		event AppEvents_SheetChangeEventHandler SheetChange;
		event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
		event AppEvents_SheetActivateEventHandler SheetActivate;
		event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
		event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
	}

	public interface _Application
	{
		XlCalculation Calculation { get; set; }
		XlCalculationState CalculationState { get; }
		bool ScreenUpdating { get; set; }
		bool Interactive { get; set; }
		bool EnableEvents { get; set; }
		XlMousePointer Cursor { get; set; }
		Range ThisCell { get; }
		Range ActiveCell { get; }
		object ActiveSheet { get; }
		object Selection { get; }
		Window ActiveWindow { get; }
		Sheets Worksheets { get; }
		Names Names { get; }
		Application Application { get; }
		Microsoft.Office.Core.CommandBars CommandBars { get; }
		void Volatile(object Volatile);
		object Evaluate(object Name);
		Range get_Range(object Cell1, object Cell2 = null);
		AppRangeIndexer Range { get; }
		Range Intersect(Range Arg1, Range Arg2);
		void Calculate();
	}

	public interface Application : _Application, AppEvents_Event { }

	public interface Workbook { object ActiveSheet { get; } }

	public interface _Worksheet
	{
		Application Application { get; }
		string Name { get; }
		Range Cells { get; }
		Range Rows { get; }
		Range Columns { get; }
		void Calculate();
	}

	public interface Worksheet : _Worksheet { }

	public interface Range : IEnumerable
	{
		object Value2 { get; set; }
		object Formula { get; set; }
		object Text { get; }
		object HasFormula { get; }
		object NumberFormat { get; set; }
		int Row { get; }
		int Column { get; }
		int Count { get; }
		Range Rows { get; }
		Range Columns { get; }
		Range Cells { get; }
		Range EntireRow { get; }
		Range EntireColumn { get; }
		Range Next { get; }
		Worksheet Worksheet { get; }
		Application Application { get; }
		Borders Borders { get; }
		Font Font { get; }
		Range this[object RowIndex, object ColumnIndex] { get; }
		RangeIndexer Offset { get; }
		RangeIndexer Resize { get; }
		Range get_Offset(object RowOffset, object ColumnOffset);
		Range get_Resize(object RowSize, object ColumnSize);
		Range get_Range(object Cell1, object Cell2 = null);
		string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null);
		object Calculate();
		object ClearContents();
		object Copy();
		object PasteSpecial(XlPasteType Paste, XlPasteSpecialOperation Operation, object SkipBlanks, object Transpose);
		object Insert(object Shift, object CopyOrigin);
		object Delete(object Shift);
		object Select();
		object AutoFit();
	}

	public interface Name { string Name { get; } object RefersToLocal { get; } }
	public interface Names : IEnumerable { Name Add(string Name, object RefersTo); }
	public interface Window { Sheets SelectedSheets { get; } bool FreezePanes { get; set; } }
	public interface Sheets { int Count { get; } object Add(object Before, object After, object Count, object Type); }
	public interface Borders { Border this[XlBordersIndex Index] { get; } }
	public interface Border { object ColorIndex { get; set; } object Weight { get; set; } object LineStyle { get; set; } }
	public interface Font { object Bold { get; set; } object Italic { get; set; } }

	public enum XlCalculation { xlCalculationAutomatic = -4105, xlCalculationManual = -4135 }
	public enum XlCalculationState { xlCalculating = 1, xlDone = 0 }
	public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
	public enum XlMousePointer { xlDefault = -4143, xlWait = 2 }
	public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }
	public enum XlBorderWeight { xlThin = 2, xlThick = 4 }
	public enum XlLineStyle { xlDouble = -4119, xlLineStyleNone = -4142 }
	public enum XlInsertShiftDirection { xlShiftDown = -4121, xlShiftToRight = -4161 }
	public enum XlInsertFormatOrigin { xlFormatFromLeftOrAbove = 0 }
	public enum XlDirection { xlToLeft = -4159, xlUp = -4162 }
	public enum XlPasteType { xlPasteFormulas = -4123 }
	public enum XlPasteSpecialOperation { xlPasteSpecialOperationNone = -4142 }
}

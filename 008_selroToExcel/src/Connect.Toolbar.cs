using System;
using Microsoft.Office.Core;

namespace selroTo.Excel
{
	using Excel = Microsoft.Office.Interop.Excel;

	public partial class Connect
	{
		#region membervariables
		/// <summary>
		/// The toolbar the add-in builds on every connection; Excel drops it at exit (temporary).
		/// </summary>
		internal const string ToolbarName = "selroTo";

		/// <summary>
		/// Built-in control id of Excel's "Paste Values" command.
		/// </summary>
		private const int ID_PASTE_VALUES = 370;

		private CommandBarButton cbbDatabase;
		private CommandBarButton cbbShowDrillDown;
		private CommandBarButton cbbHideDrillDown;
		private CommandBarButton cbbShowSpread;
		private CommandBarButton cbbHideSpread;
		#endregion

		/// <summary>
		/// Implements the OnConnection method of the IDTExtensibility2 interface.
		/// Receives notification that the Add-in is being loaded: the application is kept and
		/// handed to the worksheet functions, the toolbar and the cell menu entries are built and
		/// wired to their handlers, and the application events are hooked.
		/// </summary>
		/// <param term='application'>
		///	Root object of the host application.
		///	</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
			m_Excel = (Excel._Application)application;
			API.m_Excel = m_Excel;
			API.sSettings = new Settings();
			API.sSettings.Excel = m_Excel;

			CommandBars cbs = m_Excel.CommandBars;
			foreach (CommandBar cb in cbs)
			{
				if (cb.Name == ToolbarName)
				{
					cb.Delete();
					break;
				}
			}
			CommandBar toolbar = cbs.Add(ToolbarName, MsoBarPosition.msoBarTop, false, true);
			toolbar.Visible = true;
			CommandBarControls tc = toolbar.Controls;

			cbbDatabase = AddButton(tc, "Connection Wizard", "Define a connection (OLAPOpen)", null, false, API.DatabaseWizard_Click);
			cbbSlice = AddButton(tc, "Slice Wizard", "Insert a pivot, a table or a read/write slice", Resources.selectSlice_icon16, false, API.SliceWizard_Click);
			cbbExpandChildren = AddButton(tc, "Expand", "Expand the member's children in place", Resources.DrillInLine_icon16, true, API.ExpandChildren_Click);
			cbbCollapseChildren = AddButton(tc, "Collapse", "Collapse the member's children", Resources.CollapseInLine_icon16, false, API.CollapseChildren_Click);
			cbbDrillThrough = AddButton(tc, "Drill Through", "Drill through the cell's value", Resources.DrillThrough_icon16, false, API.DrillThrough_Click);
			cbbSpread = AddButton(tc, "Spread", "Spread a total over the selected cells", Resources.Spread_icon16, false, API.Spread_Click);

			// Settings.UpdateCalcSetting takes item 1 for automatic and 2 for manual.
			ddCalcSetting = (CommandBarComboBox)tc.Add(MsoControlType.msoControlDropdown, Type.Missing, Type.Missing, Type.Missing, true);
			ddCalcSetting.Caption = "Calculation";
			ddCalcSetting.TooltipText = "Calculation mode";
			ddCalcSetting.BeginGroup = true;
			ddCalcSetting.AddItem("Automatic", 1);
			ddCalcSetting.AddItem("Manual", 2);
			ddCalcSetting.Change += new _CommandBarComboBoxEvents_ChangeEventHandler(API.sSettings.CalcSetting_Change);

			// A caption holding "show" shows the buttons, any other hides them.
			CommandBarPopup settings = (CommandBarPopup)tc.Add(MsoControlType.msoControlPopup, Type.Missing, Type.Missing, Type.Missing, true);
			settings.Caption = "Settings";
			cbbShowDrillDown = AddButton(settings.Controls, "Show Drill Down", null, null, false, API.sSettings.DrillDownVisible_Click);
			cbbHideDrillDown = AddButton(settings.Controls, "Hide Drill Down", null, null, false, API.sSettings.DrillDownVisible_Click);
			cbbShowSpread = AddButton(settings.Controls, "Show Spread", null, null, true, API.sSettings.SpreadVisible_Click);
			cbbHideSpread = AddButton(settings.Controls, "Hide Spread", null, null, false, API.sSettings.SpreadVisible_Click);

			cbbModeler = AddButton(tc, "Modeler", "Launch the selroTo Modeler", Resources.selroto16, true, API.LaunchModeler_Click);

			// The cell's right-click menu: its own entries go to the end, the first one starting a group.
			CommandBarControls rc = cbs["Cell"].Controls;
			rcbbExpandChildren = AddButton(rc, "Expand Children", null, Resources.DrillInLine_icon16, true, API.ExpandChildren_Click);
			rcbbCollapseChildren = AddButton(rc, "Collapse Children", null, Resources.CollapseInLine_icon16, false, API.CollapseChildren_Click);
			rcbbDrillThrough = AddButton(rc, "Drill Through...", null, Resources.DrillThrough_icon16, false, API.DrillThrough_Click);
			rcbbSpread = AddButton(rc, "Spread...", null, Resources.Spread_icon16, false, API.Spread_Click);
			// Excel's own command does the work of this entry.
			rcbbPasteValues = (CommandBarButton)rc.Add(MsoControlType.msoControlButton, ID_PASTE_VALUES, Type.Missing, Type.Missing, true);
			rcbbPasteValues.Caption = "Paste Values";

			API.sSettings.SyncButtons(ddCalcSetting, cbbSpread, rcbbSpread, rcbbExpandChildren, cbbExpandChildren, rcbbCollapseChildren, cbbCollapseChildren);

			Excel.AppEvents_Event events = (Excel.AppEvents_Event)application;
			events.SheetCalculate += new Excel.AppEvents_SheetCalculateEventHandler(API.Application_SheetCalculate);
			events.SheetChange += new Excel.AppEvents_SheetChangeEventHandler(API.Application_SheetChange);
			events.SheetSelectionChange += new Excel.AppEvents_SheetSelectionChangeEventHandler(API.Application_SheetSelectionChange);
			events.SheetActivate += new Excel.AppEvents_SheetActivateEventHandler(API.Application_SheetActivate);
			events.WorkbookOpen += new Excel.AppEvents_WorkbookOpenEventHandler(API.Application_WorkbookOpen);
			events.SheetBeforeDoubleClick += new Excel.AppEvents_SheetBeforeDoubleClickEventHandler(API.Application_SheetBeforeDoubleClick);
		}

		/// <summary>
		/// Adds a temporary button that runs the handler on a click; with an image it shows icon
		/// and caption, else the caption.
		/// </summary>
		private static CommandBarButton AddButton(CommandBarControls controls, string strCaption, string strTooltip, System.Drawing.Image image, bool bBeginGroup, _CommandBarButtonEvents_ClickEventHandler click)
		{
			CommandBarButton button = (CommandBarButton)controls.Add(MsoControlType.msoControlButton, Type.Missing, Type.Missing, Type.Missing, true);
			button.Click += click;
			button.Caption = strCaption;
			button.Tag = strCaption;
			button.TooltipText = strTooltip ?? strCaption;
			button.BeginGroup = bBeginGroup;
			button.Style = MsoButtonStyle.msoButtonCaption;
			if (image != null)
			{
				try
				{
					button.Picture = MyHost.IPictureDisp(image);
					button.Style = MsoButtonStyle.msoButtonIconAndCaption;
				}
				catch (NotImplementedException)
				{
					// A runtime without OLE pictures shows the caption alone.
				}
			}
			return button;
		}
	}
}

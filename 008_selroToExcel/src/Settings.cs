/*
 * A COM-visible settings object for Excel. It toggles the visibility of paired command bar
 * buttons: drill-down expand and collapse, and spread, each held twice. It also keeps a
 * calculation-mode dropdown in step with Excel's Calculation setting. The Excel setter and
 * SyncButtons must run before any property or handler is used, because every member reads those
 * fields.
 */
using System.Runtime.InteropServices;
using ExcelApi = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

namespace selroTo.Excel {
  /// <summary>
  /// AutoDual exposes the public members to COM clients under the given ProgId.
  /// </summary>
  [ComVisible(true)]
  [ProgId("selroTo.Excel.Settings")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class Settings {
    #region Members
    ExcelApi._Application m_Excel;

    Office.CommandBarButton m_rcbbExpandChildren;
    Office.CommandBarButton m_cbbExpandChildren;

    Office.CommandBarButton m_rcbbCollapseChildren;
    Office.CommandBarButton m_cbbCollapseChildren;

    Office.CommandBarComboBox m_ddCalcSetting;

    Office.CommandBarButton m_rcbbSpread;
    Office.CommandBarButton m_cbbSpread;
    #endregion Members

    internal ExcelApi._Application Excel {
      set { m_Excel = value; }
    }

    #region DrillDown settings
    /// <summary>
    /// The getter reads only the expand button. The setter applies the value to all four drill-down
    /// buttons.
    /// </summary>
    public bool DrillDownVisible {
      get { return m_cbbExpandChildren.Visible; }
      set {
        m_cbbExpandChildren.Visible = value;
        m_rcbbExpandChildren.Visible = value;
        m_cbbCollapseChildren.Visible = value;
        m_rcbbCollapseChildren.Visible = value;
      }
    }
    #endregion DrillDown settings

    #region Spread settings
    public bool SpreadVisible {
      get { return m_cbbSpread.Visible; }
      set {
        m_cbbSpread.Visible = value;
        m_rcbbSpread.Visible = value;
      }
    }
    #endregion Spread settings

    /// <summary>
    /// Only stores the controls, so calling it again rebinds every property and handler to the new
    /// buttons.
    /// </summary>
    internal void SyncButtons (Office.CommandBarComboBox ddCalcSetting,
      Office.CommandBarButton cbbSpread,
      Office.CommandBarButton rcbbSpread,
      Office.CommandBarButton rcbbExpandChildren,
      Office.CommandBarButton cbbExpandChildren,
      Office.CommandBarButton rcbbCollapseChildren,
      Office.CommandBarButton cbbCollapseChildren) {
      
        m_ddCalcSetting = ddCalcSetting;
        m_cbbSpread = cbbSpread;
        m_rcbbSpread = rcbbSpread;
        m_rcbbExpandChildren = rcbbExpandChildren;
        m_cbbExpandChildren = cbbExpandChildren;
        m_rcbbCollapseChildren = rcbbCollapseChildren;
        m_cbbCollapseChildren = cbbCollapseChildren;
    }

    #region Drill-Down Visible Event Handlers
    /// <summary>
    /// A caption containing "show", in any case, makes the buttons visible. Any other caption hides
    /// them.
    /// </summary>
    internal void DrillDownVisible_Click(Office.CommandBarButton cbButton, ref bool bCancel) {
      if (cbButton.Caption.ToLower().Contains("show")) {
        this.DrillDownVisible = true;
      } else {
        this.DrillDownVisible = false;
      }
    }
    #endregion Drill-Down Visible Event Handlers

    #region Spread Visible Event Handlers
    internal void SpreadVisible_Click(Office.CommandBarButton cbButton, ref bool bCancel) {
      if (cbButton.Caption.ToLower().Contains("show")) {
        this.SpreadVisible = true;
      } else {
        this.SpreadVisible = false;
      }
    }
    #endregion Spread Visible Event Handlers

    #region Calc-Setting
    /// <summary>
    /// ListIndex is 1-based, so this assumes the dropdown's second item is the manual entry and its
    /// first the automatic one.
    /// </summary>
    public void UpdateCalcSetting() {
      if (m_Excel.Calculation == ExcelApi.XlCalculation.xlCalculationManual) {
        m_ddCalcSetting.ListIndex = 2;
      } else {
        m_ddCalcSetting.ListIndex = 1;
      }
    }
    /// <summary>
    /// Only text exactly equal to "Manual" selects manual calculation. Any other text sets
    /// automatic.
    /// </summary>
    internal void CalcSetting_Change(Office.CommandBarComboBox Ctrl) {
      if (Ctrl.Text == "Manual") {
        m_Excel.Calculation = ExcelApi.XlCalculation.xlCalculationManual;
      } else {
        m_Excel.Calculation = ExcelApi.XlCalculation.xlCalculationAutomatic;
      }
    }
    #endregion Calc-Setting
  }
}

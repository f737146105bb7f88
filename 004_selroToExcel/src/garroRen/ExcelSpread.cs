/*
 * Spreads one value over the cells of a target range and marks those cells while the user works.
 * HighlightSpread(false) saves each cell's four edge borders and draws a thick double outline.
 * HighlightSpread(true) restores them from the saved array, so it must follow a highlight call on
 * the same target. CalculateSpreadValues splits SpreadValue evenly or in proportion to OtherRow,
 * and WriteSpreadValues writes the results in the target's cell order. SpreadMethod must be set
 * before calculating, and OtherRow must also be set for the other-row method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;

namespace selroTo.Excel.garroRen
{
    public class ExcelSpread
    {
        private double m_dSpreadValue;
        private SpreadMethod m_sSpread;
        private Range m_rTarget;
        private Range m_rOtherRow;
        private Application m_xlApp;

        /// <summary>
        /// One dictionary per target cell, in the order Cells enumerates them, keyed by edge; it is
        /// filled only when highlighting.
        /// </summary>
        private Dictionary<XlBordersIndex, xlBorderInfo>[] m_lSavedBorders;

        public Range Target
        {
            get { return m_rTarget; }
        }

        public double SpreadValue
        {
            set { m_dSpreadValue = value; }
            get { return m_dSpreadValue; }
        }

        public SpreadMethod SpreadMethod
        {
            set { m_sSpread = value; }
            get { return m_sSpread; }
        }

        public Range OtherRow
        {
            set
            {
                // Counts must match because the spread pairs the i-th other-row cell with the i-th
                // target cell; the check reads Target, which the constructor sets.
                if (value.Cells.Count == m_rTarget.Cells.Count)
                {
                    m_rOtherRow = value;
                }
                else
                {
                    throw new Exception("The number of cells to base the spread on must equal the number of cells selected for spread entry.");
                }
            }
            get { return m_rOtherRow; }
        }

        public ExcelSpread(Range rTarget)
        {
            m_rTarget = rTarget;
            // Keeps the owning Excel application to toggle screen updating and calculation mode.
            m_xlApp = rTarget.Application;
        }

        public void HighlightSpread(bool bRemoveHighlight)
        {
            // Screen updating stays off while borders change cell by cell, and finally turns it
            // back on even if a border call throws.
            m_xlApp.ScreenUpdating = false;
            try
            {
                if (!bRemoveHighlight)
                {
                    m_lSavedBorders = new Dictionary<XlBordersIndex, xlBorderInfo>[m_rTarget.Cells.Count];
                    int i = 0;
                    foreach (Range r in m_rTarget.Cells)
                    {
                        m_lSavedBorders[i] = new Dictionary<XlBordersIndex, xlBorderInfo>();
                        XlBordersIndex[] aBorders = new XlBordersIndex[] { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight };
                        xlBorderInfo xlbi;
                        // Records colour index, weight and line style for each edge so removal can
                        // put back what was there.
                        foreach (XlBordersIndex bi in aBorders)
                        {
                            xlbi.ColorIndex = (int)r.Borders[bi].ColorIndex;
                            xlbi.BorderWeight = (XlBorderWeight)r.Borders[bi].Weight;
                            xlbi.LineStyle = (XlLineStyle)r.Borders[bi].LineStyle;
                            m_lSavedBorders[i].Add(bi, xlbi);
                        }
                        i++;
                    }
                }
                // Both passes walk Cells in the same order, so j lines up with the index used when
                // saving.
                int j = 0;
                foreach (Range r in m_rTarget.Cells)
                {

                    XlBordersIndex[] aBorders = new XlBordersIndex[] { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight };
                    foreach (XlBordersIndex bi in aBorders)
                    {
                        if (!bRemoveHighlight)
                        {
                            // Colour index 5 with a thick double line forms the highlight.
                            r.Borders[bi].ColorIndex = 5;
                            r.Borders[bi].Weight = XlBorderWeight.xlThick;
                            r.Borders[bi].LineStyle = XlLineStyle.xlDouble;
                        }
                        else
                        {
                            r.Borders[bi].ColorIndex = m_lSavedBorders[j][bi].ColorIndex;
                            r.Borders[bi].Weight = m_lSavedBorders[j][bi].BorderWeight;
                            r.Borders[bi].LineStyle = m_lSavedBorders[j][bi].LineStyle;
                        }
                    }
                    j++;
                }
            }
            finally
            {
                m_xlApp.ScreenUpdating = true;
            }
        }

        public List<string> CalculateSpreadValues()
        {
            int iTargetCount = m_rTarget.Cells.Count;
            // Values are returned as strings, which Convert.ToString formats with the current
            // culture.
            List<string> lSpread = new List<string>(iTargetCount);

            switch (m_sSpread.SpreadType)
            {
                case SpreadType.OtherRow:
                    // Each target cell gets SpreadValue times its other-row cell's share of the
                    // other-row total: spreading 100 against 1 and 3 gives 100*1/4 = 25 and
                    // 100*3/4 = 75.
                    double dSpreadSum = 0;
                    List<double> lOtherRow = new List<double>();

                    foreach (Range r in m_rOtherRow.Cells)
                    {
                        // Every other-row cell must hold a number, since Value2 is cast straight
                        // to double.
                        lOtherRow.Add((double)r.Value2);
                        dSpreadSum += (double)r.Value2;
                    }
                    for (int i = 0; i < iTargetCount; i++)
                    {
                        lSpread.Add(Convert.ToString(m_dSpreadValue*(lOtherRow[i]/dSpreadSum)));
                    }
                    break;
                default:
                    // The even share is computed once and reused: 100 over 4 cells writes "25" to
                    // each.
                    string spreadValue = Convert.ToString(m_dSpreadValue / iTargetCount);
                    for (int i = 0; i < iTargetCount; i++)
                    {
                        lSpread.Add(spreadValue);
                    }
                    break;
            }
            
            return lSpread;
        }

        public void WriteSpreadValues()
        {
            // The mode is saved before anything changes, so finally restores it whether writing
            // succeeds or throws.
            XlCalculation xlc = m_xlApp.Calculation;
            try
            {
                List<string> lSpreadValues = this.CalculateSpreadValues();
                int i = 0;
                // Manual mode keeps Excel from recalculating after each single-cell write.
                m_xlApp.Calculation = XlCalculation.xlCalculationManual;
                foreach (Range r in m_rTarget.Cells)
                {
                    // lSpreadValues has one entry per target cell, in the same enumeration order.
                    r.Value2 = lSpreadValues[i];
                    i++;
                }
            }
            finally
            {
                m_xlApp.Calculation = xlc;
            }
        }
    }
}

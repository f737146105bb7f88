/*
 * Pairs a cube dimension with a FormulaParam describing where its value sits in a worksheet
 * formula. The three constructors build that parameter from a formula segment resolved through
 * Excel, from an existing range, or empty as a reference. DisplayRange and RefAddress read and
 * write through to it.
 */
using System;
using selroTo.Api;
using selroTo.ReportingObjects;
using Microsoft.Office.Interop.Excel;

namespace selroTo.Excel.garroRen
{
    public class ExcelReportDimension : ReportDimension
    {
        private FormulaParam m_fParam;

        public Range DisplayRange
        {
            // Setting the range also recomputes RefAddress inside FormulaParam.
            set { m_fParam.DisplayRange = value; }
            get { return m_fParam.DisplayRange; }
        }

        public string RefAddress
        {
            set { m_fParam.RefAddress = value; }
            get { return m_fParam.RefAddress; }
        }

        public FormulaParam FormulaParam
        {
            set { m_fParam = value; }
            get { return m_fParam; }
        }


        public ExcelReportDimension(CubeDimension cDim, string strFormulaSeg, _Application apExcel)
            : base(cDim)
        {
            m_fParam = new FormulaParam(strFormulaSeg, apExcel);
        }

        public ExcelReportDimension(CubeDimension cDim, Range rRange)
            : base(cDim)
        {
            m_fParam = new FormulaParam(rRange);
        }

        public ExcelReportDimension(CubeDimension cDim)
            : base(cDim)
        {
            m_fParam = new FormulaParam();
        }
    }
}

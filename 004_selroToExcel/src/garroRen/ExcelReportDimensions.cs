using System;
using System.Linq;
using selroTo.Api;
using selroTo.ReportingObjects;

namespace selroTo.Excel.garroRen
{
    /// <summary>
    /// Special Meta-Collection of Excel Report Dimension Parameter Ranges
    /// </summary>
    public class ExcelReportDimensions : MetaCollection<ExcelReportDimension>, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelReportDimensions"/> class.
        /// </summary>
        public ExcelReportDimensions()
            : base()
        {
        }

        /// <summary>
        /// Gets the base R dims. Generates ReportDimensions from this collection
        /// </summary>
        /// <returns>ReportDimensions list representing this collection</returns>
        public ReportDimensions GetBaseRDims()
        {
            // Hands over the same instances, not copies, so changes through either list affect
            // both.
            ReportDimensions lRDims = new ReportDimensions();
            foreach (ExcelReportDimension erd in m_list)
            {
                lRDims.Add(erd);
            }
            return lRDims;
        }

        /// <summary>
        /// Returns a deep copy of the collection
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            ExcelReportDimensions erds = new ExcelReportDimensions();
            foreach (ExcelReportDimension erd in this)
            {
                // Clones each element, so the copy shares no dimension objects with this
                // collection.
                erds.Add((ExcelReportDimension)erd.Clone());
            }
            return erds;
        }
    }
}

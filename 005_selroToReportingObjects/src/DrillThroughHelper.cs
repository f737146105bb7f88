/*
 * Runs a drill-through on one fact point of a cube and turns the result into a DataTable. The
 * constructor checks that the point is valid for drill-through. The properties set the flags that
 * are passed to the cube. DisplayOrder must be set before PerformDrillThrough is called, because
 * its list is enumerated there. PerformDrillThrough builds the columns, adds one row per returned
 * record, and keeps the table in Result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using selroTo.Api;

namespace selroTo.ReportingObjects
{
    public class DrillThroughHelper
    {
        private Cube m_cCube = null;
        private Coordinate m_fdpPoint = null;
          
        private DrillThroughFlags dtFlags;
 
        /// <summary>
        /// Leaves the cube and point unset and only turns on hierarchy display; the other flags
        /// keep their defaults until the properties set them.
        /// </summary>
        public DrillThroughHelper()
        {
            dtFlags = new DrillThroughFlags();
            dtFlags.DisplayHierarchy = true;
        }

        public DrillThroughHelper(Cube cCube, Coordinate fdpPoint)
            : this()
        {
            m_cCube = cCube;
            m_fdpPoint = fdpPoint;

            // A point is accepted if any of its members is of Detail type; a cube built from a
            // relational source accepts any point.
            bool isBase = false;
            foreach (Member mem in m_fdpPoint)
                if (mem.Type == MemberType.Detail)
                {
                    isBase = true;
                    break;
                }

            if (!isBase && !cCube.FromRelationalSource)
                throw new Exception("The selected point is not valid for Drill Through.");
        }

        public bool IsToRelational
        {
            get { return dtFlags.ToRelationalSource; }
            set { dtFlags.ToRelationalSource = value; }
        }

        public bool ShowSummedRelVals
        {
            get { return dtFlags.DisplayRollup; }
            set { dtFlags.DisplayRollup = value; }
        }

        public bool IsExpress
        {
            get { return dtFlags.ExpressDrillThrough; }
            set { dtFlags.ExpressDrillThrough = value; }
        }

        private List<string> m_lsDisplayOrder;
        public List<string> DisplayOrder
        {
            get { return m_lsDisplayOrder; }
            set { m_lsDisplayOrder = value; }
        }

        private DataTable m_dtResult;
        public DataTable Result
        {
            get { return m_dtResult; }
            set { m_dtResult = value; }
        }

        public DataTable PerformDrillThrough()
        {
            DrillThroughResult dtRes;
            DataTable myDataTable;
            // The requested fields start from the cube's own collection, and the display order is
            // appended in order; these names become the table's columns.
            IStringCollection afields = m_cCube.CreateDrillThroughFields();

            foreach (string s in m_lsDisplayOrder)
                afields.Add(s);

            try
            {
                dtRes = m_cCube.DrillThrough(m_fdpPoint, dtFlags, afields);
            }
            catch (Exception e)
            {
                // On failure Result still gets an empty table with the full column layout. The new
                // exception carries the same message and inner exception, but not the original
                // exception's type.
                this.Result = CreateResultTable(afields);
                throw new Exception(e.Message, e.InnerException);
            }
            
            myDataTable = CreateResultTable(afields);

            // For each requested point, its original record is added first, marked as not a value,
            // followed by each of its value records, marked as values.
            for (int i = 0; i < dtRes.RequestedPoints.Count; i++)
            {
                RequestedPoint rpoint = dtRes.RequestedPoints[i];

                AddDrillThroughRecord(myDataTable, rpoint.Original, dtRes.Dimensions, false, "value");     

                for (int j = 0; j < rpoint.Values.Count; j++)
                    AddDrillThroughRecord(myDataTable, rpoint.Values[j], dtRes.Dimensions, true, "value");     
             }

            this.Result = myDataTable;
            return this.Result;
        }

        /// <summary>
        /// Flattens the cube's fields into one list, each dimension name followed by its own
        /// fields; dimension A with fields x and y, then B with none, gives A, x, y, B.
        /// </summary>
        public List<string> GetDrillThroughFields()
        {
            List<string> allDrillThroughFields = new List<string>();
            DimensionDrillThroughFields[] dttypes = m_cCube.DrillThroughFields();

            foreach (DimensionDrillThroughFields dtf in dttypes)
            {
                allDrillThroughFields.Add(dtf.dimensionName);
                if (dtf.drillThroughFields.Length > 0)
                    foreach (string s in dtf.drillThroughFields)
                        allDrillThroughFields.Add(s);
            }

            return allDrillThroughFields;
        }

        /// <summary>
        /// Adds one text column per field in order, then the typed "value" column with caption
        /// "Value", then the ExtraDrillInfo column.
        /// </summary>
        private DataTable CreateResultTable(IStringArray aFields)
        {
            DataTable myDataTable = new DataTable();

            foreach (string s in aFields)
                myDataTable.Columns.Add(new DataColumn(s));

            DataColumn myDataColumn = new DataColumn("value", typeof(FactValueSorted));
            myDataColumn.Caption = "Value";
            myDataTable.Columns.Add(myDataColumn);

            myDataTable.Columns.Add(new DataColumn("ExtraDrillInfo", typeof(ExtraDrillInfo)));

            return myDataTable;
        }

        private void AddDrillThroughRecord(DataTable dt, DrillThroughRecord drillThroughRecord, CubeDimensionsArray dimensions, bool isValue, string valueColumnName)
        {
            DataRow row = dt.NewRow();

            // In an original-point record, a detail with an empty field name is matched by its
            // index to the dimension at that position, and its value goes into the column named
            // after that dimension. Other records use only the field name. Details with no
            // matching column are skipped.
            bool isThisOriginal = drillThroughRecord.Type == DrillThroughRecordType.OriginalPoint;

            for (int j = 0; j < drillThroughRecord.Details.Count; j++)
            {
                DrillThroughDetail drillThroughDetail = drillThroughRecord.Details[j];

                if (isThisOriginal)
                {
                    if (drillThroughDetail.Field == null || drillThroughDetail.Field.Length == 0)
                    {
                        string dimName = dimensions[j].Name;

                        if (dt.Columns.Contains(dimName))
                            row[dimName] = drillThroughDetail.Val;
                    }
                    else
                    {
                        if (dt.Columns.Contains(drillThroughDetail.Field))
                            row[drillThroughDetail.Field] = drillThroughDetail.Val;
                    }
                }
                else
                {
                    if (dt.Columns.Contains(drillThroughDetail.Field))
                        row[drillThroughDetail.Field] = drillThroughDetail.Val;
                }
            }

            FactValueSorted val = new FactValueSorted(drillThroughRecord.Val);
            row[valueColumnName] = val;
            
            // HasPoint is true when the record's point holds at least one member.
            row["ExtraDrillInfo"] = new ExtraDrillInfo(drillThroughRecord.Point.Count > 0, drillThroughRecord.Editable, isValue);

            // In express mode, a row is dropped only when its value is a double equal to zero;
            // string values and other types are always kept.
            if (!IsExpress || drillThroughRecord.Val.Discriminator != FactValueType.Double || drillThroughRecord.Val.DoubleValue != 0)
                dt.Rows.Add(row);
        }
    }
}

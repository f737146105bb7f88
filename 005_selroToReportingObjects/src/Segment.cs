/*
 * Ties one cube to the report dimensions that are off the report's common axis. Its own header
 * covers the non-common, non-page dimensions and pairs with the report's common header: a cell's
 * RowIndex indexes this header, and its ColIndex indexes the common one. GetData and SetData move
 * values between the cube and the report using coordinates built from the two headers and the page
 * members. The grid methods attach this segment to both headers and build matching grids on the
 * opposite header.
 */
using System;
using System.Collections;
using selroTo.Api;

namespace selroTo.ReportingObjects
{
    /// <summary>
    /// Encapsulates report segment -- object that abstracts particular cube along with its corresponding dimension filters:
    /// </summary>
    public class Segment : Meta, INotifyObject
    {
        #region Private and protected fields
		private string m_strName;
        private Cube m_Cube; 
        private ReportDimensions m_Dims;
        private IReport m_IReport;
        private Header m_Header;
        #endregion

		#region Constructors
        private Segment(IReport report, Cube cube)
        {
            m_Cube = cube;
            m_strName = m_Cube.Name;

            m_IReport = report;
            m_Dims = new ReportDimensions();
        }

        /// <summary>
        /// Creates a new instance of segment for report
        /// </summary>
        /// <param name="aDims">Report dimensions collection</param>
        /// <param name="cube">Report cube</param>
        /// <param name="report">Report that contains this report segment</param>
        public Segment(ReportDimensions aDims, Cube cube, IReport report) : this(report, cube)
        {
            // Example: with the common axis on Column and dimensions A on Row, B on Page and C on
            // Column, C is dropped, m_Dims holds A and B, and the header holds A only.
            ReportDimensions dims = new ReportDimensions();

            foreach (ReportDimension dim in aDims)
            {
                if (dim.Position != m_IReport.CommonAxisPos)
                {
                    this.m_Dims.Add(dim);

                    if (dim.Position != ReportDimensionType.Page)
                    {
                        dims.Add(dim);
                    }
                }
            }

            this.m_Header = new Header(dims);
        }

		#endregion

        #region Public properties
        /// <summary>
        /// Returns the non common axis position
        /// </summary>
        public ReportDimensionType NonCommonPosition
        {
            get
            {
                return m_IReport.NonCommonPosition;
            }
        }

        /// <summary>
        /// Provides access to the basic report object 
        /// </summary>
        public IReport Report
        {
            get
            {
                return m_IReport;
            }
        }

        /// <summary>
        /// Non-common axis header of segment
        /// </summary>
        public Header NonCommonHeader
        {
            get
            {
                return m_Header;
            }
        }

        /// <summary>
        /// Returns the Id of the Segment. Segment Id is the same as the cube Id
        /// </summary>
        public string Id
        {
            // The Id is the cube name captured when the segment was built.
            get { return this.Name; }
        }

		public string Name
		{
			get { return m_strName; }
		}

		public DateTime LastUpdated
		{
			get { return m_Cube.LastUpdated; }
		}

		public MetaType MetaType
		{
			get { return m_Cube.MetaType; }
		}

		/// <summary>
		/// Cube that provides data for current report segment
		/// </summary>
		public Cube Cube
		{
			get { return m_Cube; }
		}
		#endregion

        
        /// <summary>
        /// Searches and returns the report dimensions of this segment 
        /// that are placed on the page axis
        /// </summary>
        public ArrayList GetPageDimensions()
        {
            ArrayList pageDims = new ArrayList();

            foreach (ReportDimension dim in m_Dims)
            {
                if (dim.Position == ReportDimensionType.Page)
                {
                    pageDims.Add(dim);
                }
            }

            return pageDims;
        }

        public ReportDimensions ReportDimensions
        {
            get { return m_Dims; }
        }

        /// <summary>
        /// Only header dimensions move; page dimensions keep their position. Each assignment also
        /// updates SelrotoPosition.
        /// </summary>
        internal void SetPos(ReportDimensionType NewPos)
        {
            foreach (ReportDimension d in NonCommonHeader.Dimensions)
            {
                d.Position = NewPos;
            }
        }

        /// <summary>
        /// Each element must be a string[] naming one cell, or ToArray throws. The cube is read in
        /// a single bulk call. An empty list returns null, not an empty array.
        /// </summary>
        public FactDataArray GetData(ArrayList aCoords)
        {
            FactDataArray fda = null;

            if (aCoords.Count != 0)
            {
                string[][] crds = (string[][])aCoords.ToArray(typeof(string[]));

                int len = crds[0].Length;
                selroTo.Api.Coordinates coords = m_Cube.CreateCoordinates();
                for (int i = 0; i < crds.Length; i++)
                {
                    coords.Add(coords.NewItem(crds[i], true));
                }

                fda = m_Cube.BulkReadData(coords);
            }

            return fda;
        }

        public void SetData(ReportDataItem[] aData)
        {
            if (aData.Length == 0)
                return;

            // Every segment dimension is first set to its page member. Header entries for each
            // item then overwrite the row and common-axis dimensions.
            Coordinates coords = new Coordinates(m_Cube);

            foreach (ReportDimension dim in m_Dims)
            {
                coords[dim.Id] = dim.PageMember.Id;
            }

            // Cells whose coordinates are not IsCorrect are skipped silently.
            foreach (ReportDataItem rdi in aData)
            {
                Hashtable hDims = m_Header[rdi.RowIndex];
                coords.BulkInit(hDims);

                hDims = m_IReport.CommonHeader[rdi.ColIndex];
                coords.BulkInit(hDims);

                if (coords.IsCorrect)
                {
                    FactValue fv = new FactValue();
                    fv.Discriminator = rdi.Type;
                    // Value returns a boxed double or string matching Type, so these casts unbox
                    // that same slot. Other types write a FactValue that carries only the
                    // discriminator.
                    if (fv.Discriminator == FactValueType.Double)
                    {
                        fv.DoubleValue = (double) rdi.Value;
                    }
                    else if (fv.Discriminator == FactValueType.String)
                    {
                        fv.StringValue = (string) rdi.Value;
                    }
                    m_Cube.Write(coords.FactPoint, fv);
                }
            }
        }

        #region Grid and page methods

        /// <summary>
        /// With empty grid parameters, no headers are attached and no grids are built.
        /// </summary>
        public void OnApplyConstraints()
        {
            if (!m_IReport.GridParams.IsEmpty)
            {
                MakeGrids();
            }
        }

        /// <summary>
        /// Undoes the attachment MakeGrids made on both headers.
        /// </summary>
        public void OnClearConstraints()
        {
            m_Header.DetachSegments();
            m_IReport.CommonHeader.DetachSegments();
        }

        public void ApplyGrids()
        {
            this.m_Header.UpdateGrids();
            m_Header.ApplyGrids();
        }

        internal void OnDoGrid(Header h, MemberNode node)
        {
			CreateContraryGrids(h, node);
        }


        

        /// <summary>
        /// Grids on the opposite header are dropped and rebuilt from the updated header's top
        /// range, so both headers stay in step.
        /// </summary>
        internal void OnUpdateHeader(Header hUpdated)
        {
			Header hContr = ( hUpdated == m_Header ) ? m_IReport.CommonHeader : m_Header;

			hContr.DropGrids();
			CreateContraryGrids(hUpdated, hUpdated.GetTopRange());
        }

		/// <summary>
		/// The grids go on the header opposite hOriginal: the common header when hOriginal is this
		/// segment's header, and this segment's header otherwise.
		/// </summary>
		internal void CreateContraryGrids(Header hOriginal, RangeBase range)
		{
			Header hContr = ( hOriginal == m_Header ) ? m_IReport.CommonHeader : m_Header;

			hContr.CreateContraryGrids(this, range, m_IReport.GridParams, hOriginal);
		}

        /// <summary>
        /// Both headers get this segment attached before grids are created. Grids then come from
        /// the segment header's top range onto the common header. Children are processed last.
        /// </summary>
        private void MakeGrids()
        {
        	m_Header.AttachSegment(this);
			m_IReport.CommonHeader.AttachSegment(this);
        	
        	CreateContraryGrids(m_Header, m_Header.GetTopRange());


        	
        	m_Header.ProcessChildrenForGrids(m_IReport.GridParams);
        }

		/// <summary>
		/// Returns one PageDimension per page dimension, in m_Dims order, holding its Id and
		/// current page member Id.
		/// </summary>
		internal ArrayList MakePages()
		{
			ArrayList pageDims = GetPageDimensions();
			ArrayList pageTypes = new ArrayList();
			for (int i = 0; i < pageDims.Count; i++)
			{
				PageDimension pageDim = new PageDimension();
				ReportDimension rdim = ( (ReportDimension) pageDims[i] );
				pageDim.dimensionId = rdim.Id;
				pageDim.memberId = rdim.PageMember.Id;
                pageTypes.Add(pageDim);
            }
		    return pageTypes;
		}

        /// <summary>
        /// A segment over a cube named Sales prints as Segment='Sales'.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Segment='{0}'", m_strName);
        }

        #endregion

        #region INotifyObject Members

        /// <summary>
        /// Both notification events throw NotSupportedException on subscribe or unsubscribe.
        /// </summary>
        event NotifyObjectHandler INotifyObject.OnDeleted
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event NotifyObjectHandler INotifyObject.OnUpdated
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        #endregion
    }
}

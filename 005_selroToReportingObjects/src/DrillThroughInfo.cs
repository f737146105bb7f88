namespace selroTo.ReportingObjects
{
	/// <summary>
	/// Encapsulates information that trully describe drill through action 
	/// </summary>
	public class DrillThroughInfo
	{
		
		#region Constructor
		/// <summary>
		/// Creates a new instance of drill through information
		/// </summary>
		/// <param name="segment"></param>
		/// <param name="coords"></param>
		public DrillThroughInfo(Segment segment, ReportDataItem[] coords)
		{
            this.segment = segment;
            this.coords = coords;
		}
		#endregion	
		
		#region Public properties
		/// <summary>
		/// Gets the Segment
		/// </summary>
        public Segment Segment
		{
            get { return this.segment; }
		}
		/// <summary>
        /// Gets the collection of cell information: [row coord],[col coord] , [Value Type],[Value]
		/// </summary>
        public ReportDataItem[] Coords
		{
            get { return this.coords; }
        }
		#endregion	
	
		#region Private data members
        private Segment segment;
		private ReportDataItem[] coords;
		#endregion	
	}
}

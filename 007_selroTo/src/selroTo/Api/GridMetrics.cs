namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for GridMetrics.
    /// </summary>
    [ComVisible(false)]
    public struct GridMetrics
    {
        /// <summary>
        /// A mutable struct, so it is copied on every assignment.
        /// </summary>
        public int rowCount;		// number of top-level rows
        /// <summary>
        /// Counts top-level columns only.
        /// </summary>
        public int columnCount;	// number of top-level columns
    }
}

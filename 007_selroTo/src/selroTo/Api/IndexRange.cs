namespace selroTo.Api
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Summary description for IndexRange.
    /// </summary>
    [ComVisible(false)]
    public struct IndexRange
    {
        /// <summary>
        /// A struct, so it is copied by value on assignment.
        /// </summary>
        public int startIndex;  // first index in the range
        /// <summary>
        /// Inclusive end, so start 2 and stop 4 cover three items.
        /// </summary>
        public int stopIndex;   // last index in the range
    }
}

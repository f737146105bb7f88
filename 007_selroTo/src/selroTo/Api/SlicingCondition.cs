using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents a slicing condition of a slice
    /// </summary>
    [ComVisible(false)]
    public interface SlicingCondition : Meta, INotifyObject
    {
        /// <summary>
        /// Gets the slice which the condition belongs to
        /// </summary>
        Slice Slice
        {
            // Back reference to the owning slice; it is read-only, so the condition cannot be
            // moved to another slice.
            get;
        }
        /// <summary>
        /// Gets the collection of slice dimensions
        /// </summary>
        SliceDimensions Dimensions
        {
            get;
        }
    }
}

using selroTo.Api.FactoryHelper;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
     /// <summary>
    /// Represents a SliceDimension
    /// </summary>
    [ComVisible(false)]
    public interface SliceDimension : CubeDimension
    {
        /// <summary>
        /// Gets the Slice which dimension slice belongs to
        /// </summary>
	    Slice Slice
        {
            // A SliceDimension is itself a CubeDimension, and Dimension also gives the cube
            // dimension it is built on.
            get;
        }
        /// <summary>
        /// Gets the cube dimension
        /// </summary>
        CubeDimension Dimension
        {
            get;
        }
        /// <summary>
        /// Gets a member selected for slicing
        /// </summary>
        CubeMember Member
        {
            // Member and Subset both describe the slicing selection; this interface does not say
            // which one applies.
            get;
        }
        /// <summary>
        /// Gets subset of members selected for slicing
        /// </summary>
        ReferencedCubeMembers Subset
        {
            get;
        }
    }
}

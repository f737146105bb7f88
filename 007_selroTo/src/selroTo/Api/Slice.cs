using selroTo.Api.FactoryHelper;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents a Slice
    /// </summary>
    [ComVisible(false)]
    public interface Slice : Meta, INotifyObject
    {
        /// <summary>
        /// Gets the Cube object which the slice belongs to
        /// </summary>
	    Cube Cube
        {
            // Read-only, so a slice stays with the cube it was created under; Page, Axes and
            // Groups are likewise exposed only through getters.
            get;
        }
        /// <summary>
        /// True if slice is locked (cannot be modified/deleted)
        /// </summary>
        bool Locked
        {
            // Only reports the lock state; nothing in this interface sets it.
            get;
        }
        /// <summary>
        /// Gets the page slicing condition
        /// </summary>
        SlicingCondition Page
        {
            get;
        }
        /// <summary>
        /// Gets the collection of axes (row/column axis)
        /// </summary>
        Axes Axes
        {
            get;
        }
        /// <summary>
        /// Gets the collection of access right groups
        /// </summary>
        SliceAccessRightGroups Groups
        {
            get;
        }
    }
}

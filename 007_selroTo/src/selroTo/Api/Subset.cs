using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents a Subset
    /// </summary>
    [ComVisible(false)]
    public interface Subset : Meta, INotifyObject
    {
        /// <summary>
        /// Get the dimension subset belongs to
        /// </summary>
        Dimension Dimension
        {
            // Read-only, so a subset stays tied to the dimension it was created in.
            get;
        }
        /// <summary>
        /// Gets collection of members
        /// </summary>
        ReferencedMembers Members
        {
            get;
        }
    }
}

using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an editable collection of slices
    /// </summary>
    [ComVisible(false)]
    public interface Slices : IEditableMetaCollection<Slice>, INotifyCollection<SlicesArray>
    {
        /// <summary>
        /// Creates a new slice
        /// </summary>
        /// <param name="name">Name of the slice</param>
        /// <returns>The new slice</returns>
        Slice NewItem(string name);
    }
}

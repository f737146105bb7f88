using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an editable collection of subsets
    /// </summary>
    [ComVisible(false)]
    public interface Subsets : IEditableMetaCollection<Subset>, INotifyCollection<SubsetsArray>
    {
        /// <summary>
        /// Creates a new subset
        /// </summary>
        /// <param name="name">Name of the subset</param>
        /// <returns>The new subset</returns>
        Subset NewItem(string name);
    }
}

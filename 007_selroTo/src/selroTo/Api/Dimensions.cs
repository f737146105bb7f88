/*
 * Editable collection of the dimensions of a database, reached through Database.Dimensions.
 * NewItem creates a dimension from a name, and the add and delete events carry a DimensionsArray.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// Summary description for IDimensions.
    /// </summary>
    [ComVisible(false)]
    public interface Dimensions : IEditableMetaCollection<Dimension>, INotifyCollection<DimensionsArray>
    {
        [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", MessageId = "selroTo.Api")]
        Dimension NewItem(String name);
    }
}

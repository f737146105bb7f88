/*
 * Editable collection of property groups, reached through Dimension.PropertyGroups. NewItem
 * creates a group from a name alone, and the add and delete events carry a PropertyGroupsArray.
 */
namespace selroTo.Api
{
    using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// Summary description for IPropertyGroups.
    /// </summary>
    [ComVisible(false)]
    public interface PropertyGroups : IEditableMetaCollection<PropertyGroup>, INotifyCollection<PropertyGroupsArray>
    {
        [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", MessageId = "selroTo.Api")]
        PropertyGroup NewItem(String name);
    }
}

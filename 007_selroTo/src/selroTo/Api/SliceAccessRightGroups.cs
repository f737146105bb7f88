using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Represents an editable collection of slice access right groups
    /// </summary>
    [ComVisible(false)]
    public interface SliceAccessRightGroups : IEditableMetaCollection<SliceAccessRightGroup>, INotifyCollection<SliceAccessRightGroupsArray>
    {
        /// <summary>
        /// Creates a new access right for the given security group
        /// </summary>
        /// <param name="group">Security group</param>
        /// <returns>The new access right</returns>
        SliceAccessRightGroup NewItem(SecurityGroup group);
        /// <summary>
        /// Creates a new access right for the security group with the given name
        /// </summary>
        /// <param name="groupName">Name of the security group</param>
        /// <returns>The new access right</returns>
        SliceAccessRightGroup NewItem(string groupName);
    }
}

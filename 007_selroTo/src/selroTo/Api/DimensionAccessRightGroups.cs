/*
 * Editable access-right entries of a dimension, reached through Dimension.Groups; NewItem adds an
 * entry for a group given either as an object or by name.
 */
using System;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface DimensionAccessRightGroups : IEditableMetaCollection<DimensionAccessRightGroup>, INotifyCollection<DimensionAccessRightGroupsArray>
    {
        DimensionAccessRightGroup NewItem(SecurityGroup group);

        DimensionAccessRightGroup NewItem(String groupName);
    }
}

/*
 * Editable collection of the groups of a database; NewItem takes a group name and a password.
 */
using System;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface SecurityGroups : IEditableMetaCollection<SecurityGroup>, INotifyCollection<SecurityGroupsArray>
    {
        SecurityGroup NewItem(String groupName, String password);
    }
}

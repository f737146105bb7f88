/*
 * Editable collection of the users of a database, reached through Security.Users. NewItem creates
 * a user from a name and password, and the events carry a SecurityUsersArray.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface SecurityUsers : IEditableMetaCollection<SecurityUser>, INotifyCollection<SecurityUsersArray>
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        SecurityUser NewItem(String userName, String password);
    }
}

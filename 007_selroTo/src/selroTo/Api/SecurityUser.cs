/*
 * User principal whose one added operation changes the password; it takes the old password along
 * with the new one.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace selroTo.Api
{
    [ComVisible(false)]
    public interface SecurityUser : SecurityPrincipal
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        void ChangePassword(String oldPassword, String newPassword);
    }
}

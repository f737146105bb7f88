/*
 * Common base of users and groups in one database. Type tells which kind it is, Description can be
 * edited through IChangeable, and the name changes only through Rename.
 */
using System;
using System.Runtime.InteropServices;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for SecurityPrincipal.
    /// </summary>
    [ComVisible(false)]
    public interface SecurityPrincipal : Meta, INotifyObject, IChangeable
    {
        Database Database { get; }

        bool CanAddDimensionsAndCubes { get; }

        PrincipalType Type { get; }

        String Description { get; set; }

        void Rename(String newName);
    }
}

/*
 * Lists fact access levels with implicit values: None is 0, Read is 1, Write is 2.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("419864ED-8995-43F6-A746-28A33648A435")]
    public enum FactAccess
    {
        FactAccess_None,
        FactAccess_Read,
        FactAccess_Write
    }
}

/*
 * Access levels numbered implicitly None 0, Read 1, Add 2 and Design 3, so the default value is
 * None.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("40393F4E-C383-4500-A795-FB863E3A6255")]
    public enum MetaAccess
    {
        MetaAccess_None,
        MetaAccess_Read,
        MetaAccess_Add,
        MetaAccess_Design
    }
}

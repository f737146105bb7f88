/*
 * Two member kinds: Detail is 0 and therefore the default, and Aggregate is 1.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("17469BE3-C20E-4D6F-A96A-081FB09F3E58")]
    public enum MemberType
    {
        MemberType_Detail,
        MemberType_Aggregate
    }
}

/*
 * Provider choices numbered Provider_selroTo 0, Provider_selroToAdo 1 and Provider_Unknown 2.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("D76A32DE-6BB8-34F3-8BAE-AC572BD8E19F")]
    public enum Provider
    {
        Provider_selroTo,
        Provider_selroToAdo,
        Provider_Unknown
    }
}

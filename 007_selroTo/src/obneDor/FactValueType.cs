/*
 * Kinds of fact value, numbered implicitly as FactValueType_Error 0, FactValueType_Double 1 and
 * FactValueType_String 2.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("3597FEF7-AB5B-4CB6-9FAA-5CCBFC7DED9A")]
    public enum FactValueType
    {
        FactValueType_Error,
        FactValueType_Double,
        FactValueType_String
    }
}

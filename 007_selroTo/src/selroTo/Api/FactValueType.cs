/*
 * Kind of value a fact holds. Error is 0x0, so a default-initialised FactValueType reads as Error,
 * not Double.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace selroTo.Api
{
    /// <summary>
    /// Summary description for FactValueType.
    /// </summary>
    [ComVisible(false)]
    public enum FactValueType
    {
        Error  = 0x0,
        Double = 0x1,
        String = 0x2,
    };
}

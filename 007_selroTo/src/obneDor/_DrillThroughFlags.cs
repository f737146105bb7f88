/*
 * Declares four read/write boolean switches on a COM object. Each get and set pair shares one
 * DispId, so late-bound callers see every switch as one dispatch property and vtable callers see a
 * getter and a setter.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(((short)(4288)))]
    [Guid("3596FEF3-0B77-4239-A3E0-35D4C7C4A954")]
    public interface _DrillThroughFlags
    {
        [DispId(2255)]
        bool ToRelationalSource
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2255)]
            get;
            // Here and on the other setters, [param: In] sends the new value only into the COM
            // object; nothing is copied back to the caller.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2255)]
            [param: In()]
            set;
        }
        
        [DispId(2256)]
        bool DisplayRollup
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2256)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2256)]
            [param: In()]
            set;
        }
        
        [DispId(2257)]
        bool DisplayHierarchy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2257)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2257)]
            [param: In()]
            set;
        }
        
        [DispId(2258)]
        bool ExpressDrillThrough
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2258)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2258)]
            [param: In()]
            set;
        }
    }
}

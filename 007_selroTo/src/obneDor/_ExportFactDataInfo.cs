/*
 * Holds the settings of a COM export object, extending BaseExportParams. It has an output file
 * path, a cancellation object passed as a VARIANT, a read-only Cube, a TransferMethod, three skip
 * switches, a formula string and a read-only ExportInfo collection. Writable properties go
 * straight to the COM object through their DispIds, so every setter call takes effect on the COM
 * side at once.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(((short)(4288)))]
    [Guid("55AF10A0-B255-4A6A-A170-C756682C39CB")]
    public interface _ExportFactDataInfo : BaseExportParams
    {
        
        /// <summary>
        /// OutputFile uses DispId 2255 and CancelationObject uses 2256 in all three export
        /// interfaces shown, so late-bound code can set these two the same way on each.
        /// </summary>
        [DispId(2255)]
        string OutputFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2255)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Marshaled as a VARIANT, so any COM-compatible value can be stored here; the getter hands
        /// it back as a plain object.
        /// </summary>
        [DispId(2256)]
        object CancelationObject
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2256)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2256)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DispIds from 2275 upward mean different properties in each export interface (here Cube,
        /// elsewhere Delimiter or StartTime), so they are unique only within one interface.
        /// </summary>
        [DispId(2275)]
        _Cube Cube
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2275)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// TransferMethod is an enum, so it crosses to COM as its underlying integer value.
        /// </summary>
        [DispId(2276)]
        TransferMethod TransferMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2276)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2276)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// SkipZeros, SkipAggregates and SkipCalculated are separate read/write booleans, each with
        /// its own DispId from 2277 to 2279.
        /// </summary>
        [DispId(2277)]
        bool SkipZeros
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2277)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2277)]
            [param: In()]
            set;
        }
        
        [DispId(2278)]
        bool SkipAggregates
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2278)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2278)]
            [param: In()]
            set;
        }
        
        [DispId(2279)]
        bool SkipCalculated
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2279)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2279)]
            [param: In()]
            set;
        }
        
        [DispId(2280)]
        string TransformationFormula
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2280)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2280)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only: managed code cannot replace this collection, and any change goes through the
        /// members of the object that is returned.
        /// </summary>
        [DispId(2281)]
        CubeDimensionExportInfosCollection ExportInfo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2281)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}

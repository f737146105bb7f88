/*
 * Holds the settings of a COM export object, extending BaseExportParams. It has an output file
 * path, a cancellation VARIANT, a delimiter string, read-only Dimensions and Cubes collections,
 * and two include switches. Each property reads or writes the COM object directly by its DispId.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [TypeLibType(((short)(4288)))]
    [Guid("53998E19-0B91-440F-8E17-74DE92DDAC2E")]
    public interface _ExportMetaDataInfo : BaseExportParams
    {
        
        /// <summary>
        /// Shares DispIds 2255 and 2256 with the other export interfaces for OutputFile and
        /// CancelationObject.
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
        /// Delimiter reuses DispId 2275, which means Cube or StartTime in the sibling interfaces,
        /// so a late-bound caller must know which interface it holds.
        /// </summary>
        [DispId(2275)]
        string Delimiter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2275)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2275)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Dimensions and Cubes below have getters only: the collection objects are fixed by the
        /// COM object, and selection changes go through their own members.
        /// </summary>
        [DispId(2277)]
        DimensionsCollection Dimensions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2277)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2278)]
        CubesCollection Cubes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2278)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// IncludeAliases and IncludeFormulas are plain read/write booleans with DispIds 2279 and
        /// 2280.
        /// </summary>
        [DispId(2279)]
        bool IncludeAliases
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
        bool IncludeFormulas
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2280)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2280)]
            [param: In()]
            set;
        }
    }
}

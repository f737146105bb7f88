/*
 * Declares the read-only result of a drill-through as a COM object: the _Cube it ran against, the
 * dimensions involved, and the RequestedPoints.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("21375107-6353-4D36-9D86-A37C5BE7D906"), TypeLibType((short) 0x10c0)]
    public interface DrillThroughResult
    {
        [DispId(0x8cf)]
        _Cube Cube { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Dimensions returns CubeDimensionsArray, not the DimensionsArray declared alongside it.
        /// </summary>
        [DispId(0x8d0)]
        CubeDimensionsArray Dimensions { [DispId(0x8d0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x8d1)]
        RequestedPoints RequestedPoints { [DispId(0x8d1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}

/*
 * Declares a COM object that pairs a _Dimension with a MembersReferences collection; both are
 * read-only and are fetched from the unmanaged side on each get.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("8A15312F-0139-485C-8AD9-C92043F07063"), TypeLibType((short) 0x10c0)]
    public interface DimensionReference
    {
        /// <summary>
        /// The ids 0x8cf and 0x8d0 are reused for the first and second properties of the other
        /// record-like interfaces here.
        /// </summary>
        [DispId(0x8cf)]
        _Dimension Dimension { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x8d0)]
        MembersReferences Members { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}

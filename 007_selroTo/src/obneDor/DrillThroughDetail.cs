/*
 * Declares a read-only COM record for one drill-through detail: a field name and a value as BSTR
 * strings, plus a flag. Each is fetched from the unmanaged object when read.
 */
namespace obneDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, TypeLibType((short) 0x10c0), Guid("A43B33E7-8D10-4FB1-B430-47A0B66F5F62")]
    public interface DrillThroughDetail
    {
        [DispId(0x8cf)]
        string Field { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x8d0)]
        string Val { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Despite its name, Dimension is a bool flag and not a _Dimension object.
        /// </summary>
        [DispId(0x8d1)]
        bool Dimension { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d1)] get; }
    }
}
